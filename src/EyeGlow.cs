/*
 * Tints this object's material each frame. It uses idealColor while the target's distance lies
 * inside the ranger's ideal band, and tooFarColor otherwise, including when there is no target.
 */
using UnityEngine;

public class EyeGlow : MonoBehaviour
{
    public Color tooFarColor;
    public Color idealColor;
    public Color tooCloseColor;
    public TargetFinder targetFinder;
    public TargetRanger targetRanger;

    private void Update()
    {
        if (targetRanger.InRange(targetFinder.Target) )
        {
            GetComponent<Renderer>().material.color = idealColor;
        }
        else
        {
            GetComponent<Renderer>().material.color = tooFarColor;
        }
    }
}
