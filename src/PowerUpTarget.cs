/*
 * A damageable target that rewards its destroyer. If a powered source destroys it and that
 * source's energy is chargeable, the energy is charged by bonusEnergyOnDestruction; other sources
 * get nothing.
 */
using UnityEngine;

public class PowerUpTarget : DamagableLightningTarget
{
    public float bonusEnergyOnDestruction = 25f;

    protected override void OnDestroyed(ILightningSource destroyer)
    {
        if ((destroyer as IPowered) == null)
        {
            return;
        }
        IChargable chargable = ((IPowered)destroyer).Energy as IChargable;
        if (chargable == null)
        {
            return;
        }
        chargable.Charge(bonusEnergyOnDestruction);
    }
}
