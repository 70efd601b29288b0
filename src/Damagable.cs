/*
 * Holds a health value that starts at fullHealth and drops as damage is applied. The
 * OnHealthChanged override receives the previous value and keeps the intact object, the damaged
 * object and the two events in step with it.
 */
using UnityEngine;
using System;

public class Damagable : ChangableValue, IDamagable
{
    public GameObject normalObject;
    public GameObject damagedObject;
    public float fullHealth = 100f;

    public event Action<IDamagable,float> OnDestroyed;
    public event Action<IDamagable, float> OnDamaged;

    protected override void Start()
    {
        base.Start();
        Value = fullHealth;
    }

    public bool Destroyed => Value <= 0;

    public float ValuePercent => Value / fullHealth;

    public void ApplyDamage(float amount)
    {
        Value -= amount;
    }

    public float MaxHealth => fullHealth;

    protected override void OnHealthChanged(float oldValue)
    {
        if (normalObject != null)
        {
            normalObject.SetActive(health >= fullHealth);
        }

        if (damagedObject != null)
        {
            damagedObject.SetActive(health < fullHealth && health > 0);
        }

        // OnDestroyed fires only on the step that crosses to zero or below, e.g. 10 to -5. A later
        // hit from -5 to -20 raises OnDamaged instead.
        if (Destroyed && oldValue > 0 )
        {
            OnDestroyed?.Invoke(this, oldValue);
        }
        else
        {
            OnDamaged?.Invoke(this, oldValue);
        }
    }
}
