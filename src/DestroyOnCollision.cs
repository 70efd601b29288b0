using UnityEngine;

/// <summary>
/// Destroys its own game object as soon as any collider enters its trigger.
/// </summary>
public class DestroyOnCollision : MonoBehaviour
{
	void OnTriggerEnter2D(Collider2D collision)
	{
		GameObject.Destroy(this.gameObject);
	}
}
