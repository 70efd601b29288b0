/*
 * Adapts a Damagable to the lightning target interface. A strike deals the source's Power as
 * damage, and subclasses react through OnDestroyed when that leaves it destroyed.
 */
using UnityEngine;

public class DamagableLightningTarget : MonoBehaviour, ILightningTarget
{
    public Damagable damagable;

    public Vector3 position => transform.position;

    public bool ValidTarget => !damagable.Destroyed;

    public virtual void OnStrike(ILightningSource src)
    {
        Debug.Log("Struck by " + src);
        damagable.ApplyDamage(src.Power);
        if (damagable.Destroyed )
        {
            OnDestroyed(src);
        }
    }

    protected virtual void OnDestroyed(ILightningSource destroyer)
    {
    }
}
