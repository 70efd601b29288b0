/*
 * Fires every listed Triggerable when a 2D trigger collider is entered.
 */
using UnityEngine;

public class CollisionTrigger : MonoBehaviour
{
    public Triggerable[] toTrigger;
    public GameObject triggeredBy;

    public void OnTriggerEnter2D(Collider2D collision)
    {
        // An unassigned triggeredBy lets any colliding object fire the triggers.
        if(collision.gameObject == triggeredBy || triggeredBy == null)
        {
            foreach(var trigger in toTrigger)
            {
                trigger.Trigger();
            }
        }
    }
}
