/*
 * Moves this object by the horizontal and vertical input axes at speed units per second.
 */
using UnityEngine;

public class InputMover : MonoBehaviour
{
    public float speed = 5f;

    private void Update()
    {
        transform.position += new Vector3( Input.GetAxis("Horizontal") * speed, Input.GetAxis ("Vertical") * speed ,0) * Time.deltaTime;
    }
}
