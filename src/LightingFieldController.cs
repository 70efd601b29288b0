/*
 * Each frame ties the lightning field to the energy's charge factor, which Lerp clamps to 0..1.
 * Factor 0 gives 0 bolts every 0.5 s, and factor 1 gives 8 bolts every 0.1 s.
 */
using UnityEngine;
using DigitalRuby.ThunderAndLightning;

public class LightingFieldController : MonoBehaviour
{
	public LightningFieldScript field;
	public Energy energySource;

	void Update()
	{
		this.field.CountRange.Maximum = this.field.CountRange.Minimum = Mathf.RoundToInt(Mathf.Lerp(0, 8, energySource.ChargeFactor));
		this.field.IntervalRange.Maximum = this.field.IntervalRange.Minimum = Mathf.Lerp(0.5f, 0.1f, energySource.ChargeFactor);
	}
}
