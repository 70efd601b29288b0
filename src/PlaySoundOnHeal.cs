/*
 * Listens to the Healable, found on this object if unset, and plays the heal sound through the
 * channeled sound only when a heal leaves it fully healed; partial heals stay silent.
 */
using UnityEngine;

public class PlaySoundOnHeal : MonoBehaviour
{
	public AudioClip healSound;
	public Healable healable;
	public ChanneledSound sound;

	// Use this for initialization
	void Start()
	{
		if (this.healable == null)
		{
			this.healable = this.GetComponent<Healable>();
		}

		if (this.healable != null)
		{
			this.healable.OnHealed += Healable_OnHealed;
		}

		if (this.sound == null)
		{
			this.sound = GetComponent<ChanneledSound>();
		}
	}

	void Healable_OnHealed(IHealable obj)
	{
		if (obj.FullyHealed && this.sound != null)
		{
			this.sound.Play(healSound);
		}
	}
}
