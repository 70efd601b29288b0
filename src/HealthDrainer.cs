/*
 * Each frame deals dps times the frame time as damage, so the default 2 removes 2 health per
 * second; if no target is set, it uses this object's Damagable.
 */
using UnityEngine;

public class HealthDrainer : MonoBehaviour
{
	public Damagable damageTarget;
	public float dps = 2;
	
	void Start()
	{
		if (this.damageTarget == null)
		{
			this.damageTarget = this.GetComponent<Damagable>();
		}
	}

	void Update()
	{
		this.damageTarget.ApplyDamage(this.dps * Time.deltaTime);
	}
}
