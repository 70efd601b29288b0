/*
 * Builds a boss with a health drainer, a water fouler tinting one sprite, an upward oil launcher,
 * a rotator, a mouth, two vents and a score trigger on death. It then runs the engine in
 * sixteenth-second frames and checks each phase against the clock. The second test checks that the
 * time bonus is clamped at zero.
 */
using UnityEngine;
using Xunit;

public class BossTests : Layout
{
    static BossController Boss()
    {
        var boss = Obj("Boss", 0, 10);
        Add<Damagable>(boss);
        Add<HealthDrainer>(boss, d => d.dps = 4);
        var fader = Add<TintFader>(Obj("Water"), f => { f.color2 = Color.black; f.sRenderer = Add<SpriteRenderer>(f.gameObject); });
        Add<WaterFouler>(boss, w => { w.faders = new[] { fader }; w.foulRate = 0.1f; });
        var oil = Obj("Oil");
        oil.tag = "Oil";
        Add<Rigidbody2D>(oil, r => r.gravityScale = 0);
        Add<AddScoreOnTrigger>(oil, t => { t.type = "oil"; t.autoTrigger = true; });
        Engine.KeepOut(oil);
        var launcher = Obj("Launcher", 0, 0, boss);
        // A 90 degree turn makes the launcher's right point straight up, so a shot at initialSpeed
        // 3 should leave with velocity (0, 3).
        launcher.transform.localRotation = Quaternion.Euler(0, 0, 90);
        return Add<BossController>(boss, c =>
        {
            c.rotators = new[] { Add<CamRotator>(Obj("Rotator", 0, 0, boss), r => r.maxRotation = 20) };
            c.mouth = Add<MouthController>(Obj("Mouth", 0, 0, boss), m => { m.openPosition = 30; m.changeSpeed = 0.5f; });
            c.oilVents = new[] { Obj("Vent", 0, 0, boss), Obj("Vent", 0, 0, boss) };
            c.launchers = new[] { Add<OilLauncher>(launcher, l => { l.prefab = oil; l.rateOfFire = 2; l.initialSpeed = 3; }) };
            c.healthMeter = Obj("Meter", 0, 0, boss);
            // The meter starts hidden so the test can see when the fight begins.
            c.healthMeter.SetActive(false);
            c.deathTriggers = new Triggerable[] { Add<AddScoreOnTrigger>(boss, t => t.type = "boss") };
        });
    }

    [Fact]
    public void BossWaitsChargesFiresInTurnAndDiesWithItsTimeBonus()
    {
        var controller = Boss();
        var boss = controller.gameObject;
        var damagable = boss.GetComponent<Damagable>();
        var fader = boss.GetComponent<WaterFouler>().faders[0];
        int Vents() => System.Array.FindAll(controller.oilVents, v => v.activeSelf).Length;

        // At 11.5 s the boss must still be idle, with the meter hidden and rotator and launcher
        // off; one more second must show the meter and start the rotator.
        Engine.Run(11.5f, 0.0625f);
        Assert.False(controller.healthMeter.activeSelf);
        Assert.False(controller.rotators[0].enabled || controller.launchers[0].enabled);
        Engine.Run(1, 0.0625f);
        Assert.True(controller.healthMeter.activeSelf);
        Assert.True(controller.rotators[0].enabled);
        Assert.Equal(0, Vents());
        Assert.Equal(100, damagable.Value);

        Engine.Run(6, 0.0625f);
        Assert.True(controller.mouth.Open);
        Assert.Equal(1, Vents());
        // The third argument makes xUnit compare to that many decimal places.
        Assert.Equal(98, damagable.Value, 3);
        Assert.Equal(0.05f, fader.sRenderer.color.a, 3);
        Assert.Equal(1, ScoreKeeper.Instance.TargetsScored("oil"));
        var shot = GameObject.FindWithTag("Oil").GetComponent<Rigidbody2D>().velocity;
        // The shot is checked by distance because rotating by a quaternion leaves float rounding
        // error.
        Assert.InRange(Vector3.Distance(shot, new Vector3(0, 3)), 0, 1e-3f);

        Engine.Run(6, 0.0625f);
        Assert.False(controller.mouth.Open || controller.launchers[0].enabled);
        Assert.Equal(0, Vents());
        Assert.Equal(76, damagable.Value, 3);
        Assert.Equal(12, ScoreKeeper.Instance.TargetsScored("oil"));
        Engine.Run(6, 0.0625f);
        Assert.Equal(1, Vents());

        damagable.ApplyDamage(100);
        // The bonus is read as 10 points lost for each of 18 seconds, the total of the three
        // six-second runs after the meter appeared.
        Assert.Equal(3000 - 18 * 10, ScoreKeeper.Instance.BonusScore);
        Engine.Run(3.5f, 0.0625f);
        Assert.Equal(2, Vents());
        Assert.Equal(2f / 3, controller.rotators[0].period, 3);
        Assert.Equal(-2, boss.transform.position.y, 3);
        Engine.Run(4, 0.0625f);
        // After death the boss sinks from y 10: -2 after 3.5 s, then -14 four seconds later, or 3
        // units a second.
        Assert.Equal(-14, boss.transform.position.y, 3);
        Assert.Equal(1, ScoreKeeper.Instance.TargetsScored("boss"));
        Assert.True(controller.rotators[0].enabled);
    }

    [Fact]
    public void TheTimeBonusNeverFallsBelowZero()
    {
        var controller = Boss();
        // 1000 a second over 16 s is far beyond the 3000 bonus of the other test, so without the
        // clamp the bonus would be negative.
        controller.lossPerSecond = 1000;
        Engine.Run(16, 0.0625f);

        controller.GetComponent<Damagable>().ApplyDamage(100);

        Assert.Equal(0, ScoreKeeper.Instance.BonusScore);
    }
}
