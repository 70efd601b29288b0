/*
 * When the damagable is destroyed, plays a strike sound if oldAmount equals its maximum health,
 * meaning it fell from full in one hit, and otherwise an explosive sound. The damagable is found
 * on this object if unset, and nothing plays if there is none.
 */
using UnityEngine;

public class DeathAudioCue : ChanneledSound
{
	public AudioClip[] strikeSounds;
	public AudioClip[] explosiveSounds;

	public Damagable damagable;

	// Use this for initialization
	protected override void Start()
	{
		if (this.damagable == null)
		{
			this.damagable = this.GetComponent<Damagable>();
		}

		if (this.damagable != null)
		{
			this.damagable.OnDestroyed += Damagable_OnDestroyed;
		}

		base.Start();
	}

	void Damagable_OnDestroyed(IDamagable obj, float oldAmount)
	{
		if (obj.MaxHealth == oldAmount)
		{
			Play(this.strikeSounds);
		}
		else
		{
			Play(this.explosiveSounds);
		}
	}
}
