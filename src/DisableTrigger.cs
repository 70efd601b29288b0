/*
 * Disables the chosen component when triggered, while its GameObject stays active.
 */
using UnityEngine;

public class DisableTrigger : Triggerable
{
    public MonoBehaviour toDisable;

    public override void Trigger()
    {
        toDisable.enabled = false;
    }

}
