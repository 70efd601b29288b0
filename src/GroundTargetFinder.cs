/*
 * Adds a fallback to target finding: when no valid target lies in range, Target returns a ground
 * point instead of null. That point sits below this object at maxRange minus the blast radius.
 * Striking it passes the strike on to the closest valid target within the blast radius of the
 * point, if there is one.
 */
using UnityEngine;

public class GroundTargetFinder : TargetFinder
{
    private class GroundTarget : ILightningTarget
    {
        Transform baseTransform;
        float maxRange;
        float blastRadius;

        public GroundTarget(Transform baseTransform, float maxRange, float blastRadius)
        {
            this.baseTransform = baseTransform;
            this.maxRange = maxRange;
            this.blastRadius = blastRadius;
        }

        public bool ValidTarget => true;

        /// <summary>
        /// For example, maxRange 5 and blast radius 1 put the point 4 units below the transform,
        /// and x follows the transform on each read.
        /// </summary>
        public Vector3 position => new Vector3(baseTransform.position.x, baseTransform.position.y - (maxRange - blastRadius));

        public void OnStrike(ILightningSource src)
        {
            ILightningTarget target = FindClosestTarget(position, blastRadius);
            if (target != null)
            {
                target.OnStrike(src);
            }
        }
    }
    
    private GroundTarget _ground;

    public ILightningTarget Ground
    {
        get
        {
            // Built once on first use, so the range and blast radius in effect at that moment are
            // kept.
            if (_ground == null)
            {
                _ground = new GroundTarget(transform, MaxRange, groundStrikeBlastRadius);
            }
            return _ground;
        }
    }

    public float groundStrikeBlastRadius = 1f;

    public override ILightningTarget Target 
    { 
        get
        {
            ILightningTarget target = FindClosestTarget(transform.position, maxRange);
            if (target == null )
            {
                target = Ground;
            }
            return target;           
        }
     }
}
