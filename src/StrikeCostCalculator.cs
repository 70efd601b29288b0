/*
 * Prices a strike at goodStrikeCost when the ranger judges the target's distance good, and at
 * badStrikeCost otherwise.
 */
using UnityEngine;

public class StrikeCostCalculator : MonoBehaviour
{
    public TargetRanger ranger;

    public float goodStrikeCost = 10;
    public float badStrikeCost = 30;

    public float StrikeCost( ILightningTarget target )
    {
        return ranger.GoodStrike(target) ? goodStrikeCost : badStrikeCost;
    }
}
