/*
 * Finds the nearest valid lightning target among 2D colliders within maxRange. Only targets whose
 * position is at or left of the search point count.
 */
using UnityEngine;

public class TargetFinder : MonoBehaviour
{
    public float maxRange = 5f;

    public virtual ILightningTarget Target => FindClosestTarget(transform.position, maxRange);


    public float MaxRange => maxRange;

    public static ILightningTarget FindClosestTarget(Vector3 position, float maxRange)
    {
        // Starts far above any real distance so the first qualifying target is taken.
        float minDistance = 1e10f;
        ILightningTarget closest = null;

        foreach( Collider2D collider in Physics2D.OverlapCircleAll(position, maxRange) )
        {
            // The overlap also catches colliders that merely reach into the circle; this keeps
            // only those whose transform centre lies inside it.
            if (Vector3.Distance(collider.transform.position, position) > maxRange)
            {
                continue;
            }
            ILightningTarget target = collider.GetComponent<ILightningTarget>();
            if (target == null )
            {
                continue;
            }
            if ( target.position.x > position.x)
            {
                continue;
            }
            if (!target.ValidTarget)
            {
                continue;
            }

            float dist = Vector3.Distance(target.position, position);

            if (dist < minDistance)
            {
                minDistance = dist;
                closest = target;
            }
        }

        return closest;
    }
}
