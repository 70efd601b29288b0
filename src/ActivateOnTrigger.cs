/*
 * When triggered, activates the game object, then passes the trigger to the optional next trigger,
 * so several of these can be chained.
 */
using UnityEngine;

public class ActivateOnTrigger : Triggerable
{
	public GameObject toActivate;
	public Triggerable nextTrigger;

	public override void Trigger()
	{
		toActivate.SetActive(true);
		if (nextTrigger != null)
		{
			nextTrigger.Trigger();
		}
		
	}

}
