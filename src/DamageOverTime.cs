/*
 * Damages every IDamagable on a collider staying in this trigger at dps per second. For example, 2
 * dps over a 0.02 s frame deals 0.04.
 */
using UnityEngine;

public class DamageOverTime : MonoBehaviour
{
    public float dps = 2f;

    public void OnTriggerStay2D(Collider2D collision)
    {
        foreach (IDamagable damagable in collision.GetComponents<IDamagable>())
        {
            ApplyDamage(damagable, dps * Time.deltaTime);
        }
    }

    protected virtual void ApplyDamage(IDamagable d, float amount)
    {
        d.ApplyDamage(amount);
    }
}
