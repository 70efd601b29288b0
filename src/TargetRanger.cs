/*
 * Rates how well a target's distance from the lightning source matches an ideal range. The rating
 * runs from 0 at the finder's maximum range, to 0.5 across the band idealRange ± rangeTolerance,
 * to 1 at zero distance.
 */
using UnityEngine;

public class TargetRanger : MonoBehaviour
{
    public LightningSource lightingSource;
    public TargetFinder targeter;
    public float idealRange = 2f;
    public float rangeTolerance = 0.5f;

    private float minIdealRange => idealRange - rangeTolerance;
    private float maxIdealRange => idealRange + rangeTolerance;


    public bool InRange(ILightningTarget target)
    {
        return Power(target) == 0.5f;
    }

    public float Power(ILightningTarget target)
    {
        if ( target == null )
        {
            return 0f;
        }
        
        float dist = Vector3.Distance(lightingSource.position, target.position);
        if (dist > maxIdealRange)
        {
            // For example, with max range 5 and ideal 2 ± 0.5, distance 3.75 rates 0.25. A
            // distance of 0.75 falls in the last branch and rates 0.5 + 0.5/2 = 0.75.
            return Mathf.InverseLerp(targeter.MaxRange, maxIdealRange, dist) / 2f ;
        }
        if( dist <= maxIdealRange && dist >= minIdealRange )
        {
            return 0.5f;
        }
        return Mathf.InverseLerp(minIdealRange, 0f, dist) / 2f + 0.5f;
    }

    public bool GoodStrike(ILightningTarget target)
    {
        float dist = Vector3.Distance(lightingSource.position, target.position);
        // Uses the same band as Power, edges included.
        return Mathf.Abs(dist - idealRange) <= rangeTolerance;
    }

    private void OnDrawGizmos()
    {
        Gizmos.color = Color.red;
        Gizmos.DrawWireSphere(lightingSource.position, targeter.MaxRange);
        Gizmos.color = Color.cyan;
        Gizmos.DrawWireSphere(lightingSource.position, idealRange);

        Gizmos.color = Color.blue;
        Gizmos.DrawWireSphere(transform.position, idealRange - rangeTolerance);
        Gizmos.DrawWireSphere(transform.position, idealRange + rangeTolerance);
    }
}
