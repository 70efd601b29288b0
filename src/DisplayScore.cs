/*
 * Shows the shared score in a text mesh, refreshed each frame after updates.
 */
using UnityEngine;

public class DisplayScore : MonoBehaviour
{
    public TextMesh text;

    private void LateUpdate()
    {
        text.text = ScoreKeeper.Instance.Score.ToString();
    }
}
