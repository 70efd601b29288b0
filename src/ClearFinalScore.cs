/*
 * When the scene starts, tells the shared score keeper to clear its final score.
 */
using UnityEngine;

public class ClearFinalScore : MonoBehaviour
{
	
	void Start()
	{
		ScoreKeeper.Instance.ClearFinalScore();
	}

}
