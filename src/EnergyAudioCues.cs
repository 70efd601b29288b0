/*
 * Plays the full clip when the energy source becomes fully charged, once until the source is next
 * drained, because played blocks repeats on later change events. Plays the drained clip on every
 * event that reports drained, and draining re-arms the full clip.
 */
using UnityEngine;

public class EnergyAudioCues : ChanneledSound
{
	public AudioClip drainedClip;
	public AudioClip fullClip;
	public Energy energySource;
	private bool played = false;

	protected override  void Start()
	{
		this.energySource.OnEnergyChanged += OnEnergyChanged;

		base.Start();
	}

	void OnEnergyChanged(IEnergySource source, float oldAmount)
	{
		if (source.FullyCharged)
		{
			if (!played)
			{
				played = true;
				this.Play(fullClip);
			}	
		}

		if (source.Drained)
		{
			played = false;
			this.Play(drainedClip);
		}
		
	}
}
