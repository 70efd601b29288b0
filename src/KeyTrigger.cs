/*
 * Fires the linked trigger on the frame the configured input button, "Fire" by default, is
 * pressed.
 */
using UnityEngine;

public class KeyTrigger : MonoBehaviour
{
	public Triggerable trigger;
	public string action = "Fire";

	void Update()
	{
		if (Input.GetButtonDown(action) && trigger != null)
		{
			trigger.Trigger();
		}
	}
}
