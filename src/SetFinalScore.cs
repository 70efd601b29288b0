/*
 * Shows the score keeper's final score in the text mesh on start.
 */
using UnityEngine;

public class SetFinalScore : MonoBehaviour
{
    public TextMesh text;

    // Use this for initialization
    void Start()
    {
        text.text = "Final Score : " + ScoreKeeper.Instance.FinalScore;
    }
}
