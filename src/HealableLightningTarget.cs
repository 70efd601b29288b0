/*
 * Adapts a Healable to the lightning target interface. A strike adds the source's Power as health,
 * and it stops being a valid target once fully healed.
 */
using UnityEngine;

public class HealableLightningTarget : MonoBehaviour, ILightningTarget
{
    public Healable healable;

    public Vector3 position => transform.position;

    public bool ValidTarget => !healable.FullyHealed;

    public void OnStrike(ILightningSource src)
    {
        Debug.Log("Struck by " + src);
        healable.ApplyHealth(src.Power);
    }
        
    protected virtual void OnDestroyed(ILightningSource destroyer)
    {
    }
}
