/*
 * Fires the assigned Triggerable when this object's collider is clicked.
 */
using UnityEngine;

public class ClickTrigger : MonoBehaviour
{
    public Triggerable trigger;

    void OnMouseDown()
    {
        trigger.Trigger();
    }
}
