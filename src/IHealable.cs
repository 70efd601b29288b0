/*
 * Contract for objects that accept healing, report full health and raise a healed event.
 */
using System;

public interface IHealable {
    void ApplyHealth(float amount);
    
    bool FullyHealed { get; }
    
    event Action<IHealable> OnHealed;
}
