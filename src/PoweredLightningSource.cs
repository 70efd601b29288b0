/*
 * A lightning source that pays for strikes from an energy source on the same object, spending the
 * calculator's cost only after a successful strike. Its gizmo also draws the ground point.
 */
using UnityEngine;

public class PoweredLightningSource : LightningSource, IPowered
{
    public IEnergySource Energy { get; private set; }
    
    public StrikeCostCalculator costCalculator; 

    private void Start()
    {
        Energy = GetComponent<IEnergySource>();
    }

    public override bool Strike(ILightningTarget target)
    {
        float strikeCost = costCalculator.StrikeCost(target);
        // A refused strike spends nothing and returns false, so no strike event fires.
        if (!Energy.HasEnergy(strikeCost) )
        {
            return false;
        }
        if (base.Strike(target))
        {
            Energy.Consume(strikeCost);
            return true;
        }
        return false;
    }

    private ILightningTarget ground
    {
        get
        {
            GroundTargetFinder finder = targeter as GroundTargetFinder;
            if (finder )
            {
                return finder.Ground;
            }
            return null;
        }
    }

    protected override void DrawStrikeTarget()
    {
        base.DrawStrikeTarget();

        Gizmos.color = Color.grey;
        if (ground != null )
        {
            Gizmos.DrawLine(position, ground.position);
            // The sphere radius is fixed at 1 rather than the blast radius.
            Gizmos.DrawWireSphere(ground.position, 1f);
        }
    }

}
