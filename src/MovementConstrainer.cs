/*
 * After each frame's movement, clamps this object's x and y into bounds, leaving z untouched. It
 * draws the bounds as a green box when selected.
 */
using UnityEngine;

public class MovementConstrainer : MonoBehaviour
{
    public Rect bounds;

    private void LateUpdate()
    {
        Vector3 pos = transform.position;

        // For example, with bounds on x from 0 to 10, x of -2 becomes 0 and x of 12 becomes 10.
        if ( pos.x < bounds.xMin )
        {
            pos.x = bounds.xMin;
        }
        if ( pos.x > bounds.xMax )
        {
            pos.x = bounds.xMax;
        }
        if ( pos.y < bounds.yMin )
        {
            pos.y = bounds.yMin;
        }
        if (pos.y > bounds.yMax)
        {
            pos.y = bounds.yMax;
        }

        transform.position = pos;
    }

    public void OnDrawGizmosSelected()
    {
        Gizmos.color = Color.green;
        Gizmos.DrawWireCube(bounds.center, bounds.size);
    }
}
