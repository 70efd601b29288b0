/*
 * When triggered, asks the shared score keeper to increment the count for this target type.
 */
using UnityEngine;

public class AddScoreOnTrigger : Triggerable
{
	public string type;

	public override void Trigger()
	{
		ScoreKeeper.Instance.IncrementTargetType(type);
	}
}
