// Stand-in for the outside CameraFade script: the screen fade is drawing, so this only counts the
// fade's game time and then calls back.
using System;
using System.Collections;
using UnityEngine;

public class CameraFade : MonoBehaviour
{
    /// <summary>
    /// Calls onDone once delay + duration seconds of game time have passed.
    /// </summary>
    public static void StartAlphaFade(Color color, bool fadeIn, float duration, float delay, Action onDone)
    {
        var fade = new GameObject("CameraFade").AddComponent<CameraFade>();
        fade.StartCoroutine(fade.Fade(duration + delay, onDone));
    }

    IEnumerator Fade(float seconds, Action onDone)
    {
        yield return new WaitForSeconds(seconds);
        Destroy(gameObject);
        onDone?.Invoke();
    }
}
