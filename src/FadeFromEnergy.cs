using UnityEngine;

public class FadeFromEnergy : MonoBehaviour
{
	public Energy energy;
	public SpriteRenderer spriteRenderer;

	// Use this for initialization
	void Start()
	{
		if (this.spriteRenderer == null)
		{
			this.spriteRenderer = this.GetComponent<SpriteRenderer>();
		}
		// Called once in Start so the first frame already shows the right alpha.
		Update();
	}
	
	// Update is called once per frame
	void Update()
	{
		var color = this.spriteRenderer.color;
		// Alpha tracks the energy fraction, so 25 of 100 gives 0.25.
		color.a = this.energy.energy / this.energy.max;
		this.spriteRenderer.color = color;
	}
}
