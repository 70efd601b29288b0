/*
 * Counts one point for the configured target type each time the damagable component on the same
 * object reports its destruction.
 */
using UnityEngine;

public class AddScoreOnDeath : MonoBehaviour
{
    public string type;

    void Start()
    {
        GetComponent<IDamagable>().OnDestroyed += AddScoreOnDeath_OnDestroyed;
    }

    void AddScoreOnDeath_OnDestroyed(IDamagable obj, float oldHealth)
    {
        ScoreKeeper.Instance.IncrementTargetType(type);
    }
}
