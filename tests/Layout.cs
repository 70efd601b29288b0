/*
 * Gives every test a fresh engine and score state, plus helpers to build parented objects, add
 * configured components and wire a complete lightning-striking bird.
 */
using System;
using System.IO;
using System.Linq;
using DigitalRuby.ThunderAndLightning;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts afresh on the engine stand-in and lays its objects out as a scene would.
/// </summary>
public abstract class Layout
{
    readonly StringWriter log = new StringWriter();
    protected Energy energy;
    protected VisualLightningSource source;
    protected LightningBoltPrefabScript bolt;

    protected Layout()
    {
        // Console output goes to this test's log so Logged can count sound lines. The engine and
        // ScoreKeeper are shared statics, which is why parallel test runs are disabled.
        Console.SetOut(log);
        Engine.Reset();
        ScoreKeeper.Instance.ScoreCalculator = null;
        ScoreKeeper.Instance.Clear();
        ScoreKeeper.Instance.ClearFinalScore();
    }

    // How many lines of the log read so.
    protected int Logged(string line) => log.ToString().Split(Environment.NewLine).Count(l => l == line);

    protected static GameObject Obj(string name, float x = 0, float y = 0, GameObject parent = null)
    {
        var gameObject = new GameObject(name);
        // The parent is set first and the position after, so x and y are local to the parent; a
        // null parent leaves the object at the root.
        gameObject.transform.SetParent(parent?.transform);
        gameObject.transform.localPosition = new Vector3(x, y);
        return gameObject;
    }

    protected static T Add<T>(GameObject gameObject, Action<T> set = null) where T : Component, new()
    {
        T component = gameObject.AddComponent<T>();
        // The setter runs right after AddComponent, so fields are filled in before any frame runs.
        set?.Invoke(component);
        return component;
    }

    protected static AudioClip Clip(string name) => new AudioClip { name = name };

    // The bird at (0, 5): reach 5, ideal range 2 +- 0.5, so the ground point is at (0, 1).
    protected GameObject Bird()
    {
        var bird = Obj("Thunderbird", 0, 5);
        energy = Add<Energy>(bird);
        var cues = Add<EnergyAudioCues>(bird, c => c.energySource = energy);
        cues.source = Add<AudioSource>(bird);
        bolt = Add<LightningBoltPrefabScript>(bird);
        source = Add<VisualLightningSource>(bird, s => s.boltMaker = bolt);
        var finder = Add<PoweredGroundTargetFinder>(bird);
        var ranger = Add<TargetRanger>(bird, r => { r.lightingSource = source; r.targeter = finder; });
        var cost = Add<StrikeCostCalculator>(bird, c => c.ranger = ranger);
        source.targeter = finder;
        source.targetRanger = ranger;
        // The finder and the source share one cost calculator.
        source.costCalculator = finder.calculator = cost;
        return bird;
    }

    protected static Damagable Target<T>(float x, float y, float health = 500) where T : DamagableLightningTarget, new()
    {
        var target = Obj("Target", x, y);
        Add<BoxCollider2D>(target);
        // Health starts full, at 500 unless given.
        var damagable = Add<Damagable>(target, d => d.fullHealth = d.health = health);
        Add<T>(target, t => t.damagable = damagable);
        return damagable;
    }

    protected static void Strike()
    {
        Engine.Press("Strike");
        Engine.Frame();
    }
}
