/*
 * When a collider enters this trigger, drains drainAmount from the first Energy found on that
 * object or its children; objects without Energy are ignored.
 */
using UnityEngine;

public class ConsumeEnergy : MonoBehaviour
{
	public float drainAmount = 10;

	void OnTriggerEnter2D(Collider2D collision) 
	{
		var energy = collision.gameObject.GetComponentInChildren<Energy>();
		if (energy == null)
		{
			return;
		}

		energy.Consume(this.drainAmount);
	}
	
}
