/*
 * Scales the bar horizontally to the watched Damagable's ValuePercent while keeping its left edge
 * fixed. chargeUp rises by 0.2 per second, so the bar grows from empty to its real size over five
 * seconds.
 */
using UnityEngine;

public class HealthMeter : MonoBehaviour
{
	public Damagable toWatch;

	private Vector3 startPosition;
	private Vector3 startSize;

	private float chargeUp = 0;

	void Start()
	{
		this.startPosition = this.transform.localPosition;
		this.startSize = this.transform.localScale;

		Update();
	}

	void Update()
	{
		if (this.toWatch == null)
		{
			return;
		}

		// Example: start x 0 and width 4 give a left edge of −2; at 50% health and full charge the
		// width is 2 and the centre is −1, so the left edge stays at −2.
		var leftSide = startPosition.x - startSize.x / 2;
		var newSize = startSize.x * this.toWatch.ValuePercent * chargeUp;
		if (newSize < 0)
		{
			newSize = 0;
		}

		var newPosition = leftSide + newSize / 2;


		this.transform.localPosition = new Vector3(newPosition, startPosition.y, startPosition.z);
		this.transform.localScale = new Vector3(newSize, startSize.y, startSize.z);

		if (this.chargeUp < 1)
		{
			this.chargeUp += 0.2f * Time.deltaTime;
			if (this.chargeUp > 1)
			{
				this.chargeUp = 1;
			}
		}
	}
}
