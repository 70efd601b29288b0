/*
 * When triggered, plays the clip through the linked ChanneledSound, or the one on this object if
 * none is linked, and stays silent if neither exists.
 */
using UnityEngine;

public class PlayClipOnTrigger : Triggerable
{
	public AudioClip clip;
	public ChanneledSound sound;
		
	// Use this for initialization
	void Start()
	{
		if (this.sound == null)
		{
			this.sound = GetComponent<ChanneledSound>();
		}
	}

	public override void Trigger()
	{
		if (this.sound != null)
		{
			this.sound.Play(clip);
		}
	}
}
