/*
 * When this object is destroyed, adds the level score into the final score and clears the running
 * tally. Whenever the active scene becomes one named MainMenu, it clears the final score.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ResetScoreOnLevelChange : MonoBehaviour
{
    private void Start()
    {
        SceneManager.activeSceneChanged += SceneManager_activeSceneChanged;
    }

    private void OnDestroy()
    {
        ScoreKeeper.Instance.AddFinalScore();
        ScoreKeeper.Instance.Clear();
        SceneManager.activeSceneChanged -= SceneManager_activeSceneChanged;
    }

    private void SceneManager_activeSceneChanged(Scene oldScene, Scene newScene)
    {
        if (newScene.name == "MainMenu" )
        {
            ScoreKeeper.Instance.ClearFinalScore();
        }
    }
}
