/*
 * Contract for objects that take damage, expose maximum health and raise damage and destruction
 * events.
 */
using System;

public interface IDamagable {
    void ApplyDamage(float amount);
    
    bool Destroyed { get; }
    float MaxHealth { get; }
    
    event Action<IDamagable, float> OnDestroyed;
    event Action<IDamagable, float> OnDamaged;
}
