/*
 * Fires the linked trigger when the video player reaches its end point, using a subscription made
 * in Start.
 */
using UnityEngine;
using UnityEngine.Video;

public class LoadSceneOnVideoEnd : MonoBehaviour
{
    public VideoPlayer player;
    public Triggerable trigger;

    void Start()
    {
        player.loopPointReached += OnVideoEnd;
    }

    void OnVideoEnd(VideoPlayer vp)
    {
        trigger.Trigger();
    }
}
