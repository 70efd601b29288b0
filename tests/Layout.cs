using System;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts afresh on the engine stand-in and lays its objects out as a scene would.
/// </summary>
public abstract class Layout
{
    protected Layout()
    {
        Engine.Reset();
        ScoreKeeper.Instance.ScoreCalculator = null;
        ScoreKeeper.Instance.Clear();
        ScoreKeeper.Instance.ClearFinalScore();
    }

    protected static GameObject Obj(string name, float x = 0, float y = 0, GameObject parent = null)
    {
        var gameObject = new GameObject(name);
        gameObject.transform.SetParent(parent?.transform);
        gameObject.transform.localPosition = new Vector3(x, y);
        return gameObject;
    }

    protected static T Add<T>(GameObject gameObject, Action<T> set = null) where T : Component, new()
    {
        T component = gameObject.AddComponent<T>();
        set?.Invoke(component);
        return component;
    }
}
