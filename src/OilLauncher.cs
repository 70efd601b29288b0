/*
 * While enabled, spawns the prefab at this transform and launches it along its local right axis at
 * initialSpeed, rateOfFire times per second; for example, a rate of 2 fires every 0.5 s.
 * nextShotAt starts at 0, so the first enabled frame fires at once.
 */
using UnityEngine;

public class OilLauncher : MonoBehaviour
{
	public GameObject prefab;
	public float rateOfFire;
	public float initialSpeed;

	float nextShotAt = 0;

	void Update()
	{
		if (Time.timeSinceLevelLoad >= nextShotAt)
		{
			this.Fire();
			nextShotAt = Time.timeSinceLevelLoad + 1 / this.rateOfFire;
		}
	}

	void Fire()
	{
		var newOil = GameObject.Instantiate(this.prefab, this.transform.position, this.transform.rotation);
		var rigidbody = newOil.GetComponent<Rigidbody2D>();
		rigidbody.velocity = this.transform.right * this.initialSpeed;
	}
}
