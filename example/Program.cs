/*
 * Drives the game from the console. Main registers three scene layouts with the engine, loads
 * Level and runs two frames. It then turns each typed line into held axes, button presses or
 * waiting, runs frames of a fixed 0.1 seconds and prints a status line after each accepted
 * command. Each layout method records the current scene in the static scene field and stores the
 * objects Status reads, so Status has something to read only once a layout has run. Level wires
 * the bird's scripts to one another and places two damagable targets, a restorable one and an
 * energy charger. Level and Score each end with a key object that loads the next scene (Level to
 * Score, Score to End); End has none.
 */
using System;
using System.Globalization;
using DigitalRuby.ThunderAndLightning;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The host's part: lays out the Level, Score and End scenes as scene files would, loads Level and
/// runs frames from typed commands. Art is blank: sprites and clips are named placeholders.
/// </summary>
public static class Program
{
    /// <summary>
    /// Every run advances in steps of this many seconds, so Engine.Run makes round(seconds / 0.1)
    /// frames: the default 0.5 seconds is five frames, and 0.04 seconds is none.
    /// </summary>
    const float FrameTime = 0.1f;
    const string Help = "commands: left|right|up|down [seconds], strike, fire, wait S";

    /// <summary>
    /// Set by whichever layout ran last; Status picks what to print from it.
    /// </summary>
    static string scene;
    /// <summary>
    /// The Level's bird; Score sets it to null before building its camera, so later cameras get no
    /// FollowPlayer.
    /// </summary>
    static GameObject bird;
    static TextMesh scoreText, bonusText, finalText;

    // Counts the score screen's icons as they appear.
    class Icon : MonoBehaviour
    {
        /// <summary>
        /// Static and never reset here, so it counts every icon started since the program began.
        /// </summary>
        public static int spawned;

        /// <summary>
        /// Only copies in the scene count: IconPrefab takes each prefab out with KeepOut, so the
        /// prefab's own Start never runs.
        /// </summary>
        void Start() => spawned++;
    }

    public static void Main()
    {
        Engine.AddScene("Level", Level);
        Engine.AddScene("Score", Score);
        Engine.AddScene("End", End);
        SceneManager.LoadScene("Level");
        // The first frame calls Start on every Level script and the second runs a full update, so
        // the first status line reads a started scene.
        Engine.Run(2 * FrameTime, FrameTime);
        Status();

        string line;
        while ((line = Console.ReadLine()) != null)
        {
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            float seconds = 0.5f;
            // A command is one word, or two words where the second parses as an invariant-culture
            // number: "left 2" moves for 2 seconds and "left" keeps 0.5, while "left x" or three
            // words leave command empty and fall to help.
            bool timed = words.Length == 1 || words.Length == 2 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds);
            string command = words.Length > 0 && timed ? words[0] : "";
            switch (command)
            {
                case "left": Move("Horizontal", -1, seconds); break;
                case "right": Move("Horizontal", 1, seconds); break;
                case "down": Move("Vertical", -1, seconds); break;
                case "up": Move("Vertical", 1, seconds); break;
                case "strike": Press("Strike"); break;
                case "fire": Press("Fire"); break;
                // A bare "wait" has no number and falls through to help; "strike 3" is accepted
                // and ignores its number.
                case "wait" when words.Length == 2: Engine.Run(seconds, FrameTime); break;
                // continue skips Status, so a rejected line prints only the help text.
                default: Console.WriteLine(Help); continue;
            }
            Status();
        }
    }

    static void Move(string axis, float value, float seconds)
    {
        // The axis is released after the frames, so a later "wait" does not keep the bird moving.
        Engine.Hold(axis, value);
        Engine.Run(seconds, FrameTime);
        Engine.Hold(axis, 0);
    }

    // The button is down for one frame; two more frames let a newly loaded scene start.
    static void Press(string button)
    {
        Engine.Press(button);
        Engine.Run(3 * FrameTime, FrameTime);
    }

    static void Status()
    {
        if (scene == "Level")
        {
            var energy = bird.GetComponent<Energy>();
            Console.WriteLine($"> Level: bird at {bird.transform.position}, energy {energy.energy:0.#}, score {scoreText.text}");
        }
        else if (scene == "Score")
        {
            Console.WriteLine($"> Score: {bonusText.text}, icons {Icon.spawned}");
        }
        else
        {
            Console.WriteLine($"> End: {finalText.text}");
        }
    }

    /// <summary>
    /// localPosition is set after parenting, so x and y are relative to the parent; with no parent,
    /// parent?.transform is null and the object stays at the root.
    /// </summary>
    static GameObject Obj(string name, float x = 0, float y = 0, GameObject parent = null)
    {
        var gameObject = new GameObject(name);
        gameObject.transform.SetParent(parent?.transform);
        gameObject.transform.localPosition = new Vector3(x, y);
        return gameObject;
    }

    static AudioClip Clip(string name) => new AudioClip { name = name };

    /// <summary>
    /// FollowPlayer is added only while bird is set, which is in Level, where this runs after the
    /// bird exists; Score clears bird first, so its camera and End's stay where they are placed.
    /// </summary>
    static void MainCamera()
    {
        var camera = Obj("Main Camera", 0, 5);
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
        camera.AddComponent<AudioSource>();
        if (bird != null)
        {
            camera.AddComponent<FollowPlayer>().toFollow = bird.transform;
        }
    }

    static void Calculator()
    {
        // The type strings here are the same ones given to AddScoreOnDeath, AddScoreOnHeal and the
        // Score scene's scoreKey.
        Obj("Score Calculator").AddComponent<ScoreCalculator>().scoreValues = new[]
        {
            new ScoreCalculator.ScoreEntry { type = "damagable", value = 100 },
            new ScoreCalculator.ScoreEntry { type = "restorable", value = 300 },
        };
    }

    static void Level()
    {
        scene = "Level";
        bird = Obj("Thunderbird", 0, 5);
        bird.tag = "Thunderbird";
        bird.AddComponent<BoxCollider2D>();
        bird.AddComponent<InputMover>().speed = 4;
        // The Rect spans x from -20 to 20 and y from 2 to 8, with the bird starting at (0, 5).
        bird.AddComponent<MovementConstrainer>().bounds = new Rect(-20, 2, 40, 6);
        var energy = bird.AddComponent<Energy>();
        var cues = bird.AddComponent<EnergyAudioCues>();
        cues.energySource = energy;
        cues.fullClip = Clip("energy full");
        cues.drainedClip = Clip("energy drained");
        var source = bird.AddComponent<VisualLightningSource>();
        source.boltMaker = bird.AddComponent<LightningBoltPrefabScript>();
        var finder = bird.AddComponent<PoweredGroundTargetFinder>();
        var ranger = bird.AddComponent<TargetRanger>();
        ranger.lightingSource = source;
        ranger.targeter = finder;
        var cost = bird.AddComponent<StrikeCostCalculator>();
        cost.ranger = ranger;
        source.targeter = finder;
        source.targetRanger = ranger;
        // The chained assignment gives the source and the finder one shared cost calculator.
        source.costCalculator = finder.calculator = cost;
        var tornado = Obj("Tornado", 0, 2);
        tornado.AddComponent<ConstantMover>().speed = -2;
        // The template tornado leaves the scene, so it neither moves nor collides itself; only
        // copies made from it take part.
        Engine.KeepOut(tornado);
        var spawner = bird.AddComponent<TornadoSpawner>();
        spawner.strikeNotifier = bird;
        spawner.tornadoPrefab = tornado;
        spawner.strikesToSpawn = 2;
        MainCamera();

        // The targets sit in a row at y 3: damagables at x -0.5 and -6.5, and the restorable at
        // -12.5.
        Damagable(-0.5f, 3);
        Damagable(-6.5f, 3);
        var restorable = Obj("Restorable", -12.5f, 3);
        restorable.AddComponent<BoxCollider2D>();
        var healable = restorable.AddComponent<Healable>();
        // Passing 0, 0 with a parent puts both state objects exactly on the restorable.
        healable.deadObject = Obj("Dead", 0, 0, restorable);
        healable.healedObject = Obj("Healed", 0, 0, restorable);
        restorable.AddComponent<HealableLightningTarget>().healable = healable;
        restorable.AddComponent<AddScoreOnHeal>().type = "restorable";
        restorable.AddComponent<ChanneledSound>();
        restorable.AddComponent<PlaySoundOnHeal>().healSound = Clip("healed");

        var charger = Obj("Energy Charger", 8, 5);
        var zone = charger.AddComponent<BoxCollider2D>();
        zone.isTrigger = true;
        // The trigger box is centred at (8, 5), so it covers x 6 to 10 and y 3 to 7; the bird's
        // default 1 by 1 box first overlaps it when the bird reaches x 5.5.
        zone.size = new Vector2(4, 4);
        charger.AddComponent<EnergyCharger>().chargeRate = 20;

        Calculator();
        scoreText = Obj("Score Text").AddComponent<TextMesh>();
        scoreText.gameObject.AddComponent<DisplayScore>().text = scoreText;
        KeyLoads("Score");
    }

    static void Damagable(float x, float y)
    {
        var target = Obj("Damagable", x, y);
        target.AddComponent<BoxCollider2D>();
        var damagable = target.AddComponent<Damagable>();
        damagable.normalObject = Obj("Normal", 0, 0, target);
        damagable.damagedObject = Obj("Damaged", 0, 0, target);
        var audible = target.AddComponent<AudibleDamagableLightningTarget>();
        audible.damagable = damagable;
        audible.struckSounds = new[] { Clip("struck") };
        target.AddComponent<AddScoreOnDeath>().type = "damagable";
        var cue = target.AddComponent<DeathAudioCue>();
        cue.strikeSounds = new[] { Clip("thunderclap") };
        cue.explosiveSounds = new[] { Clip("explosion") };
    }

    static void KeyLoads(string sceneName)
    {
        var key = Obj("Next");
        // GetComponent finds the LoadLevel just handed to the KeyTrigger, the only LoadLevel on
        // this object.
        key.AddComponent<KeyTrigger>().trigger = key.AddComponent<LoadLevel>();
        key.GetComponent<LoadLevel>().sceneName = sceneName;
    }

    static void Score()
    {
        scene = "Score";
        // Cleared before MainCamera so the Score camera gets no FollowPlayer aimed at a destroyed
        // bird.
        bird = null;
        MainCamera();
        Obj("Level Banker").AddComponent<ResetScoreOnLevelChange>();
        Calculator();
        var icons = Obj("Icons").AddComponent<SpawnIconsFromScore>();
        icons.scoreKey = "damagable";
        icons.iconPrefab = IconPrefab("1x");
        icons._5xIconPrefab = IconPrefab("5x");
        icons._10xIconPrefab = IconPrefab("10x");
        // Spawned icons are placed relative to this row, which starts at x -5.
        icons.spawnOrigin = Obj("Icon Row", -5, 0).transform;
        icons.spacing = 1;
        icons.spawnTime = 2;
        bonusText = Obj("Bonus Text").AddComponent<TextMesh>();
        bonusText.gameObject.AddComponent<ShowBonusScore>().text = bonusText;
        var result = Obj("Result Audio").AddComponent<ScoreResultAudio>();
        result.restorationCue = Clip("restoration");
        result.holahCue = Clip("holah");
        KeyLoads("End");
    }

    static GameObject IconPrefab(string name)
    {
        var icon = Obj(name + " Icon");
        icon.AddComponent<SpriteRenderer>().sprite = new Sprite { name = name };
        icon.AddComponent<Icon>();
        // Kept out like the tornado, so only spawned copies appear and count in Icon.spawned.
        Engine.KeepOut(icon);
        return icon;
    }

    static void End()
    {
        scene = "End";
        // End builds no key object, so once it is reached, further commands only run frames.
        MainCamera();
        finalText = Obj("Final Text").AddComponent<TextMesh>();
        finalText.gameObject.AddComponent<SetFinalScore>().text = finalText;
    }
}
