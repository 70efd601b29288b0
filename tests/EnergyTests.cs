/*
 * Exercises the bird's Energy in three ways. A charger zone fills it while a fade and a lightning
 * field follow the level. Hazards and a drainer empty it, with the full and drained cues counted
 * in the log. A destroyed power-up charges the source that struck it.
 */
using DigitalRuby.ThunderAndLightning;
using UnityEngine;
using Xunit;

public class EnergyTests : Layout
{
    [Fact]
    public void ChargerZoneFillsTheBirdToMaxAndTheFadeFieldAndCueFollow()
    {
        var bird = Bird();
        Add<BoxCollider2D>(bird);
        energy.energy = 50;
        bird.GetComponent<EnergyAudioCues>().fullClip = Clip("full");
        var sprite = Add<SpriteRenderer>(bird);
        Add<FadeFromEnergy>(bird, f => f.energy = energy);
        var field = Add<LightningFieldScript>(bird);
        Add<LightingFieldController>(bird, c => { c.field = field; c.energySource = energy; });
        var zone = Obj("Charger", 1, 5);
        Add<BoxCollider2D>(zone, c => c.isTrigger = true);
        Add<EnergyCharger>(zone, c => c.chargeRate = 20);

        Engine.Run(1, 0.0625f);
        // A rate of 20 for 1 s takes 50 to 70, and the sprite's alpha follows the energy fraction
        // at 0.7.
        Assert.Equal(70, energy.energy, 3);
        Assert.Equal(0.7f, sprite.color.a, 3);
        Assert.Equal(6, field.CountRange.Minimum);
        Assert.Equal(6, field.CountRange.Maximum);
        Assert.Equal(0.22f, field.IntervalRange.Maximum, 3);

        Engine.Run(3, 0.0625f);
        // Three more seconds would reach 130, but the test expects a cap at 100 and a single full
        // cue.
        Assert.Equal(100, energy.energy);
        Assert.Equal(8, field.CountRange.Maximum);
        Assert.Equal(1, Logged("Sound: full"));
    }

    [Fact]
    public void HazardsAndDrainersTakeEnergyDownToZeroAndRearmTheFullCue()
    {
        var bird = Bird();
        Add<BoxCollider2D>(bird);
        var cues = bird.GetComponent<EnergyAudioCues>();
        cues.fullClip = Clip("full");
        cues.drainedClip = Clip("drained");
        var hazard = Obj("Hazard", 0, 5);
        Add<BoxCollider2D>(hazard, c => c.isTrigger = true);
        Add<ConsumeEnergy>(hazard, c => c.drainAmount = 30);
        Engine.Run(1, 0.0625f);
        // The hazard takes its 30 once over the whole second, not once per frame.
        Assert.Equal(70, energy.energy);

        var drainer = Add<EnergyDrainer>(bird, d => { d.energy = energy; d.drainRate = 40; });
        Engine.Run(1, 0.0625f);
        // At 40 per second energy falls from 70 to 30, then stops at 0 during the next second.
        Assert.Equal(30, energy.energy, 3);
        Engine.Run(1, 0.0625f);
        Assert.Equal(0, energy.energy);
        Assert.Equal(1, Logged("Sound: drained"));

        drainer.enabled = false;
        energy.Charge(100);
        energy.Consume(50);
        energy.Charge(50);
        // Refilling after a drop to 50 gives no second cue; a second cue comes only after energy
        // has fallen to zero.
        Assert.Equal(1, Logged("Sound: full"));
        energy.Consume(100);
        energy.Charge(100);
        Assert.Equal(2, Logged("Sound: full"));

        // With no listener a change raises nothing.
        var battery = Add<Energy>(Obj("Battery"));
        // Consume returns the amount taken. A new Energy starts at 100, as 100 - 10 + 5 = 95
        // shows.
        Assert.Equal(10, battery.Consume(10));
        battery.Charge(5);
        Assert.Equal(95, battery.energy);
    }

    [Fact]
    public void DestroyingAPowerUpChargesTheStrikingSource()
    {
        Bird();
        energy.energy = 50;
        Target<PowerUpTarget>(-1.2f, 3.4f, 100).GetComponent<PowerUpTarget>().bonusEnergyOnDestruction = 25;
        Engine.Frame();

        Strike();

        Assert.Equal(65, energy.energy);
    }
}
