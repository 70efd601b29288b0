/*
 * Caps the total damage this object deals at totalDamage. It clips the last tick and destroys
 * itself once the cap is reached.
 */
using UnityEngine;

public class LimitedDamageOverTime : DamageOverTime
{
    public float totalDamage = 0f;

    private float damageDealt = 0f;

    protected override void ApplyDamage(IDamagable d, float amount)
    {
        if ( damageDealt + amount > totalDamage )
        {
            // For example, with a total of 10, 9.5 already dealt and a tick of 1, only 0.5 is
            // applied.
            amount = totalDamage - damageDealt;
        }
        base.ApplyDamage(d, amount);
        damageDealt += amount;
        if ( Mathf.Abs(damageDealt - totalDamage) < 1e-3 )
        {
            Destroy(gameObject);
        }
    }
}
