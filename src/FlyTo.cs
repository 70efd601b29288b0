/*
 * Pulls this object toward the first object found with targetTag, which is looked up only once at
 * start. Each frame it lerps by tweenDistance, which grows by tweenAccel per second up to 1. Each
 * lerp starts from the current position, so the approach speeds up, and at 1 it lands on the
 * target.
 */
using UnityEngine;

public class FlyTo : MonoBehaviour
{
	public string targetTag;
	private GameObject target;

	public float tweenDistance;
	public float tweenAccel = 0.1f;

	// Use this for initialization
	void Start()
	{
		this.target = GameObject.FindWithTag(this.targetTag);
	}

	// Update is called once per frame
	void Update()
	{
		if (this.target == null)
		{
			return;
		}
		this.tweenDistance += this.tweenAccel * Time.deltaTime;
		if (tweenDistance > 1)
		{
			this.tweenDistance = 1;
		}

		if (this.tweenDistance > 0)
		{
			this.transform.position = Vector3.Lerp(this.transform.position, this.target.transform.position, tweenDistance);
		}
	}
}
