/*
 * When triggered, releases the thunderbird from its bounds and player input. Its rigidbody is then
 * accelerated by accelForce each physics step for two seconds, after which it is stopped dead.
 * FixedUpdate does nothing once Stop clears rb.
 */
using UnityEngine;

public class ThunderbirdFlyout : Triggerable
{
    public GameObject thunderbird;
    public Vector2 accelForce;

    private Rigidbody2D rb;

    public override void Trigger()
    {
        thunderbird.GetComponent<MovementConstrainer>().enabled = false;

        thunderbird.GetComponent<InputMover>().enabled = false;

        rb = thunderbird.GetComponent<Rigidbody2D>();

        Invoke("Stop", 2f);
    }

    private void FixedUpdate()
    {
        if (rb == null)
        {
            return;
        }
        rb.velocity += accelForce * Time.deltaTime;
    }

    void Stop()
    {
        rb.velocity = Vector2.zero;
        rb = null;
    }
}
