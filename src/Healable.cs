/*
 * Tracks healing that starts at zero and rises as health is applied. It shows the dead object
 * below fullHealth and the healed object at or above it.
 */
using UnityEngine;
using System;

public class Healable : ChangableValue, IHealable
{
    public GameObject deadObject;
    public GameObject healedObject;
    public float fullHealth = 100f;

    public event Action<IHealable> OnHealed;

    public bool FullyHealed => Value >= fullHealth;

    protected override void Start()
    {
        base.Start();
        Value = 0;
    }

    public void ApplyHealth(float amount)
    {
        Value += amount;
    }

    protected override void OnHealthChanged(float oldHealth)
    {
        deadObject.SetActive(health < fullHealth);
        healedObject.SetActive(health >= fullHealth);
        // OnHealed fires once per crossing of fullHealth, not again while already full.
        if ( FullyHealed && oldHealth < fullHealth )
        {
            OnHealed?.Invoke(this);
        }
    }
}
