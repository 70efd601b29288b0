/*
 * Swings the local Z rotation between minRotation and maxRotation along a sine wave, one full
 * swing every period seconds.
 */
using UnityEngine;

public class CamRotator : MonoBehaviour
{
    public float minRotation;
    public float maxRotation;
    public float phase;
    public float period = 2;

    void Update()
    {
        phase += Mathf.PI*2 / period * Time.deltaTime;

        while (phase > Mathf.PI * 2)
        {
            phase -= Mathf.PI * 2;
        }

        // Maps the sine from -1..1 onto 0..1. Phase 0 gives the midpoint, and phase π/2 gives
        // maxRotation.
        float t = (Mathf.Sin(phase) + 1) / 2;

        transform.localRotation = Quaternion.Euler(0, 0, Mathf.Lerp(minRotation, maxRotation, t));
    }
}
