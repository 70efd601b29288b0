/*
 * Starts a fade to or from black and fires the next Triggerable, if one is assigned, when the fade
 * completes.
 */
using UnityEngine;

public class TriggerCameraFade : Triggerable
{
    public Triggerable nextTriggerable;

    public bool fadeIn;
    public float duration;
    public float delay;

    public override void Trigger()
    {
        // The chained trigger runs from the completion callback, not immediately.
        CameraFade.StartAlphaFade(Color.black, fadeIn, duration, delay, () =>
        {
            if (nextTriggerable != null)
            {
                nextTriggerable.Trigger();
            }
        });
    }
}
