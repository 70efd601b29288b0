/*
 * Scores counted targets by type: each type's count is multiplied by its configured value, or by
 * defaultScore for unlisted types, and the results are summed. Start builds the lookup from the
 * inspector entries and registers this calculator with the shared ScoreKeeper, and OnDestroy
 * unregisters it.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

public class ScoreCalculator : MonoBehaviour, IScoreCalculator
{
    [Serializable]
    public struct ScoreEntry
    {
        public string type;
        public int value;
    }

    public ScoreEntry[] scoreValues;
    private Dictionary<string, int> scoreTable = new Dictionary<string, int>();

    public int defaultScore = 100;

    public int Evaluate(Dictionary<string,int> targets)
    {
        int sum = 0;
        foreach (var kvp in targets)
        {
            sum += Evaluate(kvp.Key, kvp.Value);
        }
        return sum;
    }

    public int Evaluate(string key, int amount)
    {
        return (scoreTable.ContainsKey(key) ? scoreTable[key] : defaultScore) * amount;
    }

    void Start()
    {
        foreach( ScoreEntry entry in scoreValues )
        {
            // A repeated type keeps the value of its last entry.
            scoreTable[entry.type] = entry.value;
        }

        ScoreKeeper.Instance.ScoreCalculator = this;
    }

    private void OnDestroy()
    {
        ScoreKeeper.Instance.ScoreCalculator = null;    
    }
}
