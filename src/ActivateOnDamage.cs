/*
 * Each damage event enables the target behaviour for duration seconds; a new hit stops the running
 * timer and restarts it, so the behaviour switches off only after duration seconds pass without
 * further damage.
 */
using UnityEngine;
using System.Collections;

public class ActivateOnDamage : MonoBehaviour
{
	public Damagable damagable;
	public MonoBehaviour toActivate;
	public float duration = 1;
	
	private void Start()
	{
		damagable.OnDamaged += Damagable_OnDamaged;	
	}

	void Damagable_OnDamaged(IDamagable obj, float oldAmount)
	{
		StopAllCoroutines();
		StartCoroutine(TempActivation());
	}

	IEnumerator TempActivation()
	{
		toActivate.enabled = true;
		yield return new WaitForSeconds(duration);
		toActivate.enabled = false;
	}
}
