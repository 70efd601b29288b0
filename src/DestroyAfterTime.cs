/*
 * When triggered, destroys target after duration seconds. An unset target defaults to this object,
 * assigned in Start before the base setup runs.
 */
using UnityEngine;

public class DestroyAfterTime : Triggerable
{
    public GameObject target;
    public float duration = 2f;

    protected override void Start()
    {
        if ( target == null )
        {
            target = gameObject;
        }
        base.Start();
    }

    public override void Trigger()
    {
        Destroy(target, duration);
    }
}
