using UnityEngine;

public class FadeIn : MonoBehaviour
{
	public float duration = 0;
	public SpriteRenderer spriteRenderer;

	private Color color;

	// Use this for initialization
	void Start()
	{
		if (this.spriteRenderer == null)
		{
			this.spriteRenderer = GetComponent<SpriteRenderer>();
		}

		if (this.spriteRenderer != null)
		{
			this.color = this.spriteRenderer.color;
		}
		// Starts fully transparent; alpha then rises by 1/duration per second, so a duration of 2
		// reaches opaque after 2 s.
		color.a = 0;
	}
	
	// Update is called once per frame
	void Update()
	{
		color.a += Time.deltaTime / duration;
		this.spriteRenderer.color = color;
	}
}
