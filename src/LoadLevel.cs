/*
 * Loads the scene named sceneName when triggered. Load is shared with delayed subclasses.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadLevel : Triggerable
{
    public string sceneName;

    public override void Trigger()
    {
        Load();
    }

    protected void Load()
    {
        SceneManager.LoadScene(sceneName);
    }
}
