using UnityEngine;

public class PlayClipAfterDelay : MonoBehaviour
{
	public AudioSource source;
	public float delay;
	
	// Use this for initialization
	void Start()
	{
		// The delay is in seconds, counted from this object's Start.
		this.source.PlayDelayed(delay);
	}
}
