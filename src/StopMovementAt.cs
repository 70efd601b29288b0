/*
 * Clamps the object at x = distance. It stops the ConstantMover on the same object and then
 * disables itself, so the check happens only once.
 */
using UnityEngine;

public class StopMovementAt : MonoBehaviour
{
    public float distance = 100;

    // Update is called once per frame
    void LateUpdate()
    {
        if (transform.position.x >= distance)
        {
            transform.position = new Vector3(distance, transform.position.y, transform.position.z);
            // This step requires a ConstantMover on the same object.
            GetComponent<ConstantMover>().speed = 0;
            enabled = false;
        }
    }
}
