/*
 * A single shared score record, created on first access, that counts scored targets by type. It
 * keeps a running level score, a bonus and a final total across levels. The level score is
 * recomputed by the registered calculator after each increment and on Clear, and is zero while
 * none is registered. AddFinalScore adds score plus bonus into the final total, which survives
 * Clear until ClearFinalScore.
 */
using System.Collections.Generic;
using UnityEngine;

public class ScoreKeeper
{
    private static ScoreKeeper _instance = null;
    public static ScoreKeeper Instance 
    {
        get
        {
            if (_instance == null )
            {
                _instance = new ScoreKeeper();
            }
            return _instance;
        }
    }

    /// <summary>
    /// The constructor is private, so Instance is the only way to get one. Clear creates the
    /// counter dictionary that the other methods use.
    /// </summary>
    private ScoreKeeper()
    {
        Clear();
    }

    public int FinalScore { get; private set; }

    public int Score { get; private set; }
    public int BonusScore {get; set; }

    public int ScoreFor(string type_key )
    {
        // Returns 0 when no calculator is registered or the type was never scored. Otherwise, for
        // example, 3 hits worth 100 each give 300.
        if( ScoreCalculator == null )
        {
            return 0;
        }
        if ( !targetCounter.ContainsKey(type_key))
        {
            return 0;
        }
        return ScoreCalculator.Evaluate(type_key, targetCounter[type_key]);
    }

    public IScoreCalculator ScoreCalculator { get; set; }

    private Dictionary<string, int> targetCounter;

    public void Clear()
    {
        // The score is recomputed after the counter is replaced, so the cached score matches the
        // empty tally.
        targetCounter = new Dictionary<string, int>();
        UpdateScore();
        BonusScore = 0;
    }

    /// <summary>
    /// Recomputes first when a calculator is registered, so the current one is used; else the cached
    /// score stands. Each call adds score plus bonus again, so calling twice counts the level twice.
    /// </summary>
    public void AddFinalScore()
    {
        if (ScoreCalculator != null)
        {
            UpdateScore();
        }
        FinalScore += Score + BonusScore;
        Debug.Log("Final Score updated to " + FinalScore);
    }

    public void ClearFinalScore()
    {
        FinalScore = 0;
        Debug.Log("Clearing final score");
    }

    public void IncrementTargetType(string type)
    {
        if (!targetCounter.ContainsKey(type) )
        {
            targetCounter[type] = 0;
        }
        targetCounter[type] += 1;
        Debug.Log("Have now scored " + targetCounter[type] + " of " + type);
        UpdateScore();
    }

    public int TargetsScored(string type)
    {
        if (!targetCounter.ContainsKey(type) )
        {
            return 0;
        }
        return targetCounter[type];
    }

    private void UpdateScore()
    {
        if ( ScoreCalculator == null )
        {
            Score = 0;
            return;
        }
        Score =  ScoreCalculator.Evaluate(targetCounter);
    }
    
}
