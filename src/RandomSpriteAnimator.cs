/*
 * Swaps the sprite at random intervals between minDuration and maxDuration seconds, choosing each
 * new sprite with probability proportional to its weight.
 */
using System.Collections.Generic;
using UnityEngine;

public class RandomSpriteAnimator : MonoBehaviour
{
    [System.Serializable]
    public struct WeightedSprite 
    {
        public Sprite sprite;
        public int weight;
    };

    public List<WeightedSprite> sprites;
    public SpriteRenderer spriteRenderer;
    public float minDuration = 1f;
    public float maxDuration = 1f;

    private int frame;
    private float time;

    private void Start()
    {
        if( spriteRenderer == null )
        {
            spriteRenderer = GetComponent<SpriteRenderer>();
        }
        time = GetRandomDuration();
    }

    float GetRandomDuration()
    {
        return Random.Range(minDuration, maxDuration);
    }

    Sprite GetRandomSprite()
    {
        int totalWeight = 0;
        foreach( WeightedSprite ws in sprites )
        {
            totalWeight += ws.weight;
        }
        // Draws a value from 1 to totalWeight inclusive, then walks the list subtracting weights.
        // With weights 3 and 1, draws 1 to 3 pick the first sprite and 4 picks the second. An
        // empty list or one with all weights at zero returns null.
        int pickValue = Random.Range(0, totalWeight) + 1;
        
        foreach( WeightedSprite ws in sprites)
        {
            pickValue -= ws.weight;
            if ( pickValue <= 0 )
            {
                return ws.sprite;
            }
        }
        return null;
    }

    void Update()
    {
        time -= Time.deltaTime;
        if (time < 0 )
        {
            time = GetRandomDuration();
            spriteRenderer.sprite = GetRandomSprite();
        }
    }
}
