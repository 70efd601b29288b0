// Stand-in for the outside lightning renderer: it draws nothing, keeps the last bolt's ends and a
// count, and writes one line per bolt.
using UnityEngine;

namespace DigitalRuby.ThunderAndLightning
{
    public class LightningBoltPrefabScript : MonoBehaviour
    {
        public Vector3 LastStart;
        public Vector3 LastEnd;
        public int Count;

        public void Trigger(Vector3 start, Vector3 end)
        {
            LastStart = start;
            LastEnd = end;
            Count++;
            Debug.Log("Bolt from " + start + " to " + end);
        }
    }
}
