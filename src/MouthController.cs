/*
 * Rotates about z between closedPosition and openPosition by easing tVal toward 1 while Open is
 * set and toward 0 while it is not, so a full swing takes changeSpeed seconds. Start sets tVal to
 * the initial Open state at once.
 */
using UnityEngine;

public class MouthController : MonoBehaviour
{
	public float closedPosition = 0;
	public float openPosition = 0;

	public float changeSpeed = 0;

	float tVal = 0;

	public bool Open = false;


	// Use this for initialization
	void Start()
	{
		this.tVal = Open ? 1 : 0;
	}

	// Update is called once per frame
	void Update()
	{
		if (this.Open)
		{
			tVal += Time.deltaTime / changeSpeed;
			if (tVal > 1)
			{
				tVal = 1;
			}
		}
		else
		{
			tVal -= Time.deltaTime / changeSpeed;
			if (tVal < 0)
			{
				tVal = 0;
			}
		}

		this.transform.localRotation = Quaternion.Euler(0, 0, Mathf.Lerp(closedPosition, openPosition, tVal));
	}
}
