/*
 * Forwards a trigger to next after delay seconds, using Invoke by method name.
 */
using UnityEngine;

public class DelayTrigger : Triggerable
{
    public float delay = 0;
    public Triggerable next;

    public override void Trigger()
    {
        next.Invoke("Trigger", delay);
    }
}
