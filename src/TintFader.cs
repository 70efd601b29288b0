/*
 * Tints a sprite between two colors. If no renderer is assigned, it falls back to the one on the
 * same object.
 */
using UnityEngine;

public class TintFader : MonoBehaviour
{
    public SpriteRenderer sRenderer;
    public Color color1;
    public Color color2;

    void Start()
    {
        if (sRenderer == null)
        {
            sRenderer = GetComponent<SpriteRenderer>();
        }
    }

    public void SetFade(float t)
    {
        // Color.Lerp clamps t to 0..1, so values outside that range give color1 or color2.
        sRenderer.color = Color.Lerp(color1, color2, t);
    }
}
