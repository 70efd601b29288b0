// Stand-in for the outside lightning field renderer: it draws nothing; the bolt count and interval
// ranges are plain values that LightingFieldController sets.
using UnityEngine;

namespace DigitalRuby.ThunderAndLightning
{
    public class LightningFieldScript : MonoBehaviour
    {
        public struct IntRange
        {
            public int Minimum, Maximum;
        }

        public struct FloatRange
        {
            public float Minimum, Maximum;
        }

        public IntRange CountRange;
        public FloatRange IntervalRange;
    }
}
