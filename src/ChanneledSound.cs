/*
 * Plays clips on one AudioSource, by default the main camera's. A new clip cuts off whatever that
 * source was playing.
 */
using UnityEngine;

public class ChanneledSound : MonoBehaviour
{
    public AudioSource source;

    // Use this for initialization
    protected virtual void Start()
    {
        if (source == null)
        {
            source = Camera.main.GetComponent<AudioSource>();
        }
    }

    public void Play(AudioClip clip)
    {
        if (source == null)
            return;

        // Stops first so that the clip swap restarts playback from the beginning.
        source.Stop();
        source.clip = clip;
        source.Play();
    }

    public void Play(AudioClip[] clips)
    {
        Play(SoundUtils.RandomSound(clips));
    }
}
