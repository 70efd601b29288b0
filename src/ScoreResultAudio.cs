/*
 * When the scene starts, plays the restoration cue if the restorable score beats the damagable
 * score. Otherwise, including on a tie, it plays the other cue.
 */
using UnityEngine;

public class ScoreResultAudio : MonoBehaviour
{
    public AudioClip restorationCue;
    public AudioClip holahCue;

    // Use this for initialization
    void Start()
    {
        if (ScoreKeeper.Instance.ScoreFor("restorable") > ScoreKeeper.Instance.ScoreFor("damagable"))
        {
            AudioSource.PlayClipAtPoint(restorationCue, Camera.main.transform.position);
        }
        else
        {
            AudioSource.PlayClipAtPoint(holahCue, Camera.main.transform.position);
        }
    }
}
