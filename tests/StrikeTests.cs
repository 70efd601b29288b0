/*
 * Checks strike damage, energy cost, good or poor reporting and bolt endpoints against the
 * target's distance, and how the eye glow colour follows available energy.
 */
using UnityEngine;
using Xunit;

public class StrikeTests : Layout
{
    [Fact]
    public void StrikeDamagesTheTargetAndPaysByRange()
    {
        Bird();
        var target = Target<DamagableLightningTarget>(-1.2f, 3.4f);
        int good = 0, poor = 0;
        source.OnGoodStrike += s => good++;
        source.OnPoorStrike += s => poor++;
        Engine.Frame();

        // The target is 2 from the bolt start at (0,5), since sqrt(1.2² + 1.6²) = 2. At that range
        // the strike takes the target to 400, costs 10 energy and counts as good.
        Strike();
        Assert.Equal(400, target.Value);
        Assert.Equal(90, energy.energy);
        Assert.Equal((1, 0), (good, poor));
        Assert.Equal(1, bolt.Count);
        Assert.Equal(new Vector3(0, 5), bolt.LastStart);
        Assert.Equal(target.transform.position, bolt.LastEnd);

        // At about 3.64 away the strike does only 50 damage yet costs 30 energy, and it counts as
        // poor.
        target.transform.position = new Vector3(-1, 1.5f);
        Strike();
        Assert.Equal(350, target.Value);
        Assert.Equal(60, energy.energy);
        Assert.Equal((1, 1), (good, poor));

        // With 25 energy the strike changes nothing and draws no new bolt, so the count stays at
        // 2.
        energy.energy = 25;
        Strike();
        Assert.Equal(350, target.Value);
        Assert.Equal(25, energy.energy);
        Assert.Equal(2, bolt.Count);
    }

    [Fact]
    public void AnUnaffordableTargetIsStruckThroughTheGroundAndEyeGlowShowsIdealRange()
    {
        var bird = Bird();
        var finder = bird.GetComponent<PoweredGroundTargetFinder>();
        finder.maxRange = 3;
        energy.energy = 20;
        var target = Target<DamagableLightningTarget>(-0.5f, 2.2f);
        var right = Target<DamagableLightningTarget>(0.2f, 3);
        var eye = Add<Renderer>(Obj("Eye", 0, 0, bird));
        Add<EyeGlow>(eye.gameObject, e =>
        {
            (e.targetFinder, e.targetRanger) = (finder, bird.GetComponent<TargetRanger>());
            (e.idealColor, e.tooFarColor) = (Color.green, Color.red);
        });
        Engine.Frame();
        Assert.Equal(Color.green, eye.material.color);

        // With only 20 energy the bolt ends at (0,3) rather than on either target and costs 10. It
        // still takes the target at (-0.5,2.2) to 400, while the one at (0.2,3) keeps 500.
        Strike();
        Assert.Equal(new Vector3(0, 3), bolt.LastEnd);
        Assert.Equal(400, target.Value);
        Assert.Equal(500, right.Value);
        Assert.Equal(10, energy.energy);

        // The glow is green while energy is 20 and turns red once energy is 100.
        energy.energy = 100;
        Engine.Frame();
        Assert.Equal(Color.red, eye.material.color);
    }
}
