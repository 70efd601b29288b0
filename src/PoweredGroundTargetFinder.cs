/*
 * Filters ground targeting by energy. If the Energy component on this object cannot pay the strike
 * cost for the chosen target, the ground point is returned instead.
 */
using UnityEngine;

public class PoweredGroundTargetFinder : GroundTargetFinder
{
    private Energy _energy;

    public IEnergySource Energy
    {
        get
        {
            if (_energy == null)
            {
                // Looked up on first read and then kept.
                _energy = GetComponent<Energy>();
            }
            return _energy;
        }
    }

    public StrikeCostCalculator calculator;

    public override ILightningTarget Target 
    { 
        get
        {
            ILightningTarget target = base.Target;
            if( !Energy.HasEnergy(calculator.StrikeCost(target) ) )
            {
                target = Ground;
            }
            return target;
        }
     }
}
