/*
 * Picks a random clip from an array, or returns null for an empty array.
 */
using UnityEngine;

public class SoundUtils
{
    public static AudioClip RandomSound(AudioClip[] clips)
    {
        if (clips.Length == 0)
            return null;

        // The integer Range excludes its upper bound, so the index stays within the array.
        var index = Random.Range(0, clips.Length);

        return clips[index];
    }
}
