/*
 * Builds a scrolling background from a row of panels. Each frame the panels are laid out width
 * apart starting at this object's x. Each panel is shifted by steps of twice the width until it
 * lies within one width of the origin, then given the sprite for the tile its local position falls
 * on.
 */
using System.Collections.Generic;
using UnityEngine;

public class ScrollController : MonoBehaviour
{
    public List<Sprite> sprites;
    public List<SpriteRenderer> panels;
    public int startingTile = 0;
    public float width = 20.48f;
    public bool leftToRight = true;

    private int GetCell( float offset )
    {
        float locationRatio = offset / width;
        // For example, with width 20.48, offset 40.96, startingTile 1 and 3 sprites, the ratio is
        // 2 and the cell is 3, which wraps to 0. With leftToRight off it counts from the end,
        // giving 2.
        int cell = Mathf.RoundToInt(locationRatio) + startingTile;
        while (cell < 0)
        {
            cell += sprites.Count;
        }
        while (cell >= sprites.Count )
        {
            cell -= sprites.Count;
        }
        if (leftToRight)
        {
            return cell;
        }
        else
        {
            return (sprites.Count - 1 - cell);
        }
    }

    private void Update()
    {
        Vector3 offset = transform.position;
        foreach( SpriteRenderer panel in panels )
        {
            Vector3 pos = panel.transform.position;
            pos.x = offset.x;
            panel.transform.position = pos;
            offset.x += width;
            while( panel.transform.position.x < 0 )
            {
                panel.transform.position += new Vector3(2 * width, 0, 0);
            }
            while (panel.transform.position.x > width )
            {
                panel.transform.position -= new Vector3(2 * width, 0, 0);
            }
            int cell = GetCell(panel.transform.localPosition.x);
            panel.sprite = sprites[cell];
        }
    }
}
