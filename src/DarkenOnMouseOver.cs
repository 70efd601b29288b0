/*
 * Switches the sprite colour to mouseOver while the pointer is over this object's collider and
 * back to normal when it leaves. Falls back to the sprite renderer on this object and does nothing
 * if there is none.
 */
using UnityEngine;

public class DarkenOnMouseOver : MonoBehaviour
{
	public Color normal;
	public Color mouseOver;

	public SpriteRenderer spriteRenderer;

	// Use this for initialization
	void Start()
	{
		if (this.spriteRenderer == null)
		{
			this.spriteRenderer = GetComponent<SpriteRenderer>();
		}

		if (this.spriteRenderer != null)
		{
			this.spriteRenderer.color = this.normal;
		}
	}

	void OnMouseEnter()
	{
		if (this.spriteRenderer != null)
		{
			this.spriteRenderer.color = this.mouseOver;
		}
	}

	void OnMouseExit()
	{
		if (this.spriteRenderer != null)
		{
			this.spriteRenderer.color = this.normal;
		}
	}
}
