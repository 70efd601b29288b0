/*
 * Fouls water gradually by pushing every fader toward its second color over time.
 */
using UnityEngine;

public class WaterFouler : MonoBehaviour
{
    public TintFader[] faders;
    public float foulRate = 0.005f;

    private float foulAmount;
    // Update is called once per frame
    void Update()
    {
        // With the default rate of 0.005, the fade reaches 1, full color2, after 200 seconds.
        foulAmount += foulRate * Time.deltaTime;
        foreach (var fader in faders)
        {
            fader.SetFade(foulAmount);
        }
    }
}
