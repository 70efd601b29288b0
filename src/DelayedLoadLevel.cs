/*
 * Loads the configured scene delay seconds after being triggered, through the base Load method.
 */
using UnityEngine;

public class DelayedLoadLevel : LoadLevel
{
    public float delay;

    public override void Trigger()
    {
        Invoke("Load", delay);
    }
}
