using DigitalRuby.ThunderAndLightning;
using UnityEngine;
using Xunit;

public class StrikeTests : Layout
{
    protected Energy energy;
    protected VisualLightningSource source;
    protected LightningBoltPrefabScript bolt;
    protected TargetRanger ranger;
    protected PoweredGroundTargetFinder finder;

    // The bird at (0, 5): reach 5, ideal range 2 +- 0.5, so the ground point is at (0, 1).
    protected GameObject Bird()
    {
        var bird = Obj("Thunderbird", 0, 5);
        energy = Add<Energy>(bird);
        var cues = Add<EnergyAudioCues>(bird, c => c.energySource = energy);
        cues.source = Add<AudioSource>(bird);
        bolt = Add<LightningBoltPrefabScript>(bird);
        source = Add<VisualLightningSource>(bird, s => s.boltMaker = bolt);
        finder = Add<PoweredGroundTargetFinder>(bird);
        ranger = Add<TargetRanger>(bird, r => { r.lightingSource = source; r.targeter = finder; });
        var cost = Add<StrikeCostCalculator>(bird, c => c.ranger = ranger);
        source.targeter = finder;
        source.targetRanger = ranger;
        source.costCalculator = cost;
        finder.calculator = cost;
        return bird;
    }

    protected static Damagable Target(float x, float y, float health = 500)
    {
        var target = Obj("Target", x, y);
        Add<BoxCollider2D>(target);
        var damagable = Add<Damagable>(target, d => d.fullHealth = d.health = health);
        Add<DamagableLightningTarget>(target, t => t.damagable = damagable);
        return damagable;
    }

    protected static void Strike()
    {
        Engine.Press("Strike");
        Engine.Frame();
    }

    [Fact]
    public void StrikeDamagesTheTargetAndPaysByRange()
    {
        Bird();
        var target = Target(-1.2f, 3.4f);
        int good = 0, poor = 0;
        source.OnGoodStrike += s => good++;
        source.OnPoorStrike += s => poor++;
        Engine.Frame();

        Strike();
        Assert.Equal(400, target.Value);
        Assert.Equal(90, energy.energy);
        Assert.Equal((1, 0), (good, poor));
        Assert.Equal(1, bolt.Count);
        Assert.Equal(new Vector3(0, 5), bolt.LastStart);
        Assert.Equal(target.transform.position, bolt.LastEnd);

        target.transform.position = new Vector3(-1, 1.5f);
        Strike();
        Assert.Equal(350, target.Value);
        Assert.Equal(60, energy.energy);
        Assert.Equal((1, 1), (good, poor));

        energy.energy = 25;
        Strike();
        Assert.Equal(350, target.Value);
        Assert.Equal(25, energy.energy);
        Assert.Equal(2, bolt.Count);
    }
}
