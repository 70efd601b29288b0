/*
 * Shows the score keeper's time bonus in the text mesh on start.
 */
using UnityEngine;

public class ShowBonusScore : MonoBehaviour
{
    public TextMesh text;

    // Use this for initialization
    void Start()
    {
        text.text = "Time Bonus : " + ScoreKeeper.Instance.BonusScore;
    }
}
