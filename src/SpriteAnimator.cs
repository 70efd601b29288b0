/*
 * Cycles a list of sprites at fps frames per second, optionally starting on a random frame.
 */
using System.Collections.Generic;
using UnityEngine;

public class SpriteAnimator : MonoBehaviour
{
    public List<Sprite> sprites;
    public SpriteRenderer spriteRenderer;
    public float fps = 10f;
    public bool randomStart = false;

    private int frame;
    private float time;

    private void Start()
    {
        if( spriteRenderer == null )
        {
            spriteRenderer = GetComponent<SpriteRenderer>();
        }
        if ( randomStart )
        {
            frame = Random.Range(0, sprites.Count);
        }
    }

    void Update()
    {
        time += Time.deltaTime;
        bool change = false;
        // Catches up on every whole frame interval that has passed, so a slow frame can skip
        // sprites. At 10 fps, a 0.25 s frame advances two sprites and carries 0.05 s over.
        while (time >= 1.0f / fps)
        {
            change = true;
            frame++;
            time -= 1.0f / fps;
            while (frame >= sprites.Count)
            {
                frame -= sprites.Count;
            }
        }
        if ( change )
        {
            spriteRenderer.sprite = sprites[frame];
        }
    }
}
