/*
 * Drives the score pipeline across scene loads and checks what the player would see. The first
 * test builds three scenes whose builders fill captured locals. Scores made in the level reach the
 * score scene and the end scene through ScoreKeeper.Instance, which outlives each LoadScene. The
 * second test seeds 23 damagable counts and checks that SpawnIconsFromScore lays them out as 10x
 * and 1x icons along one row, spread over its spawn time.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class ScoreTests : Layout
{
    /// <summary>
    /// Values are per type: one damagable kill is worth 10 and one restorable heal is worth 300.
    /// </summary>
    static void Calculator() => Add<ScoreCalculator>(Obj("Calculator"), c => c.scoreValues = new[]
    {
        new ScoreCalculator.ScoreEntry { type = "damagable", value = 10 },
        new ScoreCalculator.ScoreEntry { type = "restorable", value = 300 },
    });

    /// <summary>
    /// Puts a TextMesh and a T on one object and hands the mesh to T through T's public field named
    /// text, set by reflection. A T without such a field makes GetField return null, and SetValue
    /// then throws.
    /// </summary>
    static TextMesh Text<T>() where T : MonoBehaviour, new()
    {
        var text = Add<TextMesh>(Obj("Text"));
        typeof(T).GetField("text").SetValue(Add<T>(text.gameObject), text);
        return text;
    }

    /// <summary>
    /// The MainCamera tag is what Camera.main looks up, so components that fall back to the main
    /// camera can find this one.
    /// </summary>
    static void Camera() => Add<Camera>(Obj("Camera")).gameObject.tag = "MainCamera";

    static LoadLevel Loader(string scene) => Add<LoadLevel>(Obj("Loader"), l => l.sceneName = scene);

    [Fact]
    public void LevelScoresAreShownBankedAndCarriedToTheEnd()
    {
        // These are filled only when each scene builder runs on load. next is reassigned by every
        // scene, so it always holds the current scene's loader.
        TextMesh score = null, bonus = null, final = null;
        Healable healable = null;
        LoadLevel next = null;
        Engine.AddScene("Level", () =>
        {
            Calculator();
            score = Text<DisplayScore>();
            var target = Obj("Target");
            Add<Damagable>(target, d => d.fullHealth = d.health = 10);
            Add<AddScoreOnDeath>(target, a => a.type = "damagable");
            Add<HealthDrainer>(target, d => d.dps = 100);
            var restorable = Obj("Restorable");
            healable = Add<Healable>(restorable, h => { h.deadObject = Obj("Dead"); h.healedObject = Obj("Healed"); });
            Add<AddScoreOnHeal>(restorable, a => a.type = "restorable");
            Add<AddScoreOnTrigger>(Obj("Ring"), a => { a.type = "ring"; a.autoTrigger = true; });
            next = Loader("Score");
        });
        Engine.AddScene("Score", () =>
        {
            Camera();
            // The calculator is destroyed first and the level is banked all the same.
            Calculator();
            Add<ResetScoreOnLevelChange>(Obj("Banker"));
            bonus = Text<ShowBonusScore>();
            Add<ScoreResultAudio>(Obj("Result"), r => { r.restorationCue = Clip("restoration"); r.holahCue = Clip("holah"); });
            next = Loader("End");
        });
        Engine.AddScene("End", () =>
        {
            final = Text<SetFinalScore>();
            Add<ClearFinalScore>(Obj("Clear"));
        });
        SceneManager.LoadScene("Level");
        // Half a second lets the 100 dps drainer empty the 10-health target in about 0.1 s and
        // lets the ring fire itself.
        Engine.Run(0.5f);
        healable.ApplyHealth(100);
        ScoreKeeper.Instance.BonusScore = 40;
        Engine.Frame();
        // The bonus is not part of the shown score: the 450 at the end is this 410 plus the 40
        // bonus.
        Assert.Equal("410", score.text);

        next.Trigger();
        Engine.Run(0.1f);
        Assert.Equal("Time Bonus : 40", bonus.text);
        Assert.Equal(1, Logged("Sound: restoration"));

        next.Trigger();
        Engine.Run(0.1f);
        Assert.Equal("Final Score : 450", final.text);
        // The keeper reads zero here while the text still shows 450, so the total was written
        // before ClearFinalScore emptied the keeper.
        Assert.Equal(0, ScoreKeeper.Instance.FinalScore);
        Assert.Equal(0, ScoreKeeper.Instance.Score);
    }

    [Fact]
    public void IconsSpawnInOneRowOverSpawnTimeAndTheOtherCuePlays()
    {
        Camera();
        Calculator();
        for (int i = 0; i < 23; i++)
        {
            ScoreKeeper.Instance.IncrementTargetType("damagable");
        }
        GameObject Icon(string name)
        {
            var icon = Obj(name);
            Add<BoxCollider2D>(icon, c => c.size = new Vector2(0.5f, 0.5f));
            // Each spawned copy scores itself under its own name, and that is how TargetsScored
            // counts the icons below.
            Add<AddScoreOnTrigger>(icon, t => { t.type = name; t.autoTrigger = true; });
            Engine.KeepOut(icon);
            return icon;
        }
        var row = Obj("Row", 5, 1);
        Add<SpawnIconsFromScore>(Obj("Icons"), s =>
        {
            s.scoreKey = "damagable";
            (s.iconPrefab, s._5xIconPrefab, s._10xIconPrefab) = (Icon("1x"), Icon("5x"), Icon("10x"));
            (s.spawnOrigin, s.spacing, s.spawnTime) = (row.transform, 2, 5);
        });
        Add<ScoreResultAudio>(Obj("Result"), r => { r.restorationCue = Clip("restoration"); r.holahCue = Clip("holah"); });

        // Twenty-three becomes two 10x and three 1x with no 5x. Spaced 2 apart from (5,1), the
        // icons land at x = 5, 7, 9, 11 and 13. By 2.5 s only the first three have spawned.
        Engine.Run(2.5f, 0.0625f);
        Assert.Equal(2, ScoreKeeper.Instance.TargetsScored("10x"));
        Assert.Equal(1, ScoreKeeper.Instance.TargetsScored("1x"));
        Engine.Run(3, 0.0625f);
        Assert.Equal(3, ScoreKeeper.Instance.TargetsScored("1x"));
        Assert.Equal(0, ScoreKeeper.Instance.TargetsScored("5x"));
        string[] names = { "10x", "10x", "1x", "1x", "1x" };
        for (int i = 0; i < names.Length; i++)
        {
            Assert.Equal(names[i], Physics2D.OverlapCircleAll(new Vector2(5 + 2 * i, 1), 0.1f)[0].name);
        }
        // Nothing restorable was scored here, and the holah cue plays rather than the restoration
        // cue heard in the level test.
        Assert.Equal(1, Logged("Sound: holah"));
    }
}
