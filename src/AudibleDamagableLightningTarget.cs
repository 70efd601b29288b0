/*
 * A lightning target that plays a random clip from struckSounds when struck, then runs the base
 * strike handling. If no ChanneledSound is assigned, it falls back to one on the same object.
 */
using UnityEngine;

public class AudibleDamagableLightningTarget : DamagableLightningTarget
{
    public AudioClip[] struckSounds;
    public ChanneledSound sound;

    // Use this for initialization
    void Start()
    {
        if (sound == null)
        {
            sound = GetComponent<ChanneledSound>();
        }
    }

    public override void OnStrike(ILightningSource src)
    {
        if (sound != null)
        {
            sound.Play(struckSounds);
        }
        base.OnStrike(src);
    }
}
