/*
 * Late in each frame, copies only the followed transform's y position and keeps its own x and z.
 */
using UnityEngine;

public class FollowPlayer : MonoBehaviour
{
	public Transform toFollow;

	void LateUpdate()
	{
		Vector3 newPosition = this.transform.position;
		newPosition.y = this.toFollow.position.y;
		this.transform.position = newPosition;
	}
}
