/*
 * Every 1 to 2.5 seconds, picks a random DamagableLightningTarget from the colliders overlapping
 * the search box. It fires lightning between the target and a point at this object's height above
 * it, shifted by up to 5 units sideways and 2 vertically.
 */
using UnityEngine;
using System.Collections.Generic;
using DigitalRuby.ThunderAndLightning;

public class MarkTarget : MonoBehaviour
{
	public LightningBoltPrefabScript lightning;
	public BoxCollider2D searchArea;

	float nextBoltAt = 0;

	void Update()
	{
		if (Time.time < nextBoltAt)
		{
			return;
		}

		// The next time is set before searching, so an empty area is checked again only at the
		// next interval and not every frame.
		nextBoltAt = Time.time + Random.Range(1f, 2.5f);

		var colliders = Physics2D.OverlapBoxAll(searchArea.bounds.center, searchArea.bounds.size, 0);

		if (colliders.Length == 0)
		{
			return;
		}

		var validTargets = new List<DamagableLightningTarget>();
		foreach(var col in colliders)
		{
			var target = col.GetComponent<DamagableLightningTarget>();
			if (target != null)
			{
				validTargets.Add(target);
			}
		}

		if (validTargets.Count == 0)
		{
			return;
		}
		var chosenTarget = validTargets[Random.Range(0, validTargets.Count)];

		Vector3 boltTarget = chosenTarget.transform.position;
		boltTarget.y = this.transform.position.y;
		Vector3 delta = Random.insideUnitSphere;
		delta.z = 0;
		delta.x *= 5;
		delta.y *= 2;
		boltTarget += delta;


		lightning.Trigger(boltTarget, chosenTarget.transform.position);
	}

}
