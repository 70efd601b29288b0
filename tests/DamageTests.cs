/*
 * Checks how damage plays out on targets built by Layout. It covers a bird strike on an audible
 * target, with sounds counted from the console log, a timed ActivateOnDamage switch, and a damage
 * zone and a drainer feeding a health meter.
 */
using UnityEngine;
using Xunit;

public class DamageTests : Layout
{
    static Damagable Audible(float health)
    {
        var damagable = Target<AudibleDamagableLightningTarget>(-1.2f, 3.4f, health);
        var target = damagable.gameObject;
        damagable.normalObject = Obj("Normal", 0, 0, target);
        damagable.damagedObject = Obj("Damaged", 0, 0, target);
        target.GetComponent<AudibleDamagableLightningTarget>().struckSounds = new[] { Clip("struck") };
        Add<DeathAudioCue>(target, c =>
        {
            c.source = Add<AudioSource>(target);
            c.strikeSounds = new[] { Clip("thunderclap") };
            c.explosiveSounds = new[] { Clip("explosion") };
        });
        return damagable;
    }

    [Fact]
    public void StrikesSwapTheObjectsAndDestroyOnce()
    {
        Bird();
        var target = Audible(150);
        Engine.Frame();
        int damaged = 0, destroyed = 0;
        target.OnDamaged += (d, old) => damaged++;
        target.OnDestroyed += (d, old) => destroyed++;

        Strike();
        // One strike from the Layout bird takes 100 here, leaving 150 at 50.
        Assert.Equal(50, target.Value);
        Assert.False(target.normalObject.activeSelf);
        Assert.True(target.damagedObject.activeSelf);
        Assert.Equal((1, 0), (damaged, destroyed));
        Assert.Equal(1, Logged("Sound: struck"));

        // The first hit takes health to zero. The second must raise no event, so damaged stays at
        // 2 and destroyed at 1.
        target.ApplyDamage(100);
        target.ApplyDamage(10);
        Assert.False(target.damagedObject.activeSelf);
        Assert.Equal((2, 1), (damaged, destroyed));
        Assert.Equal(1, Logged("Sound: explosion"));
    }

    [Fact]
    public void DeathFromFullHealthPlaysTheStrikeSounds()
    {
        Bird();
        Audible(100);
        Engine.Frame();

        // From 100 health one strike kills outright, so the thunderclap is expected and the
        // explosion is not.
        Strike();

        Assert.Equal(1, Logged("Sound: thunderclap"));
        Assert.Equal(0, Logged("Sound: explosion"));
    }

    [Fact]
    public void ActivateOnDamageEnablesItsComponentForDuration()
    {
        var target = Obj("Target");
        var damagable = Add<Damagable>(target);
        var glow = Add<HealthDrainer>(target, d => { d.dps = 0; d.enabled = false; });
        Add<ActivateOnDamage>(target, a => { a.damagable = damagable; a.toActivate = glow; a.duration = 1; });
        Engine.Frame();

        // With duration 1 the component is still on 0.5 s after the hit and off by 1.1 s.
        damagable.ApplyDamage(5);
        Engine.Run(0.5f);
        Assert.True(glow.enabled);
        Engine.Run(0.6f);
        Assert.False(glow.enabled);

        // A second hit keeps it on for duration after that hit.
        damagable.ApplyDamage(5);
        // The second hit comes 0.5 s into the first window and restarts it: the component is on at
        // 1.1 s after the first hit and off 1.1 s after the second.
        Engine.Run(0.5f);
        damagable.ApplyDamage(5);
        Engine.Run(0.6f);
        Assert.True(glow.enabled);
        Engine.Run(0.5f);
        Assert.False(glow.enabled);
    }

    [Fact]
    public void DamageOverTimeAndDrainersLowerHealthAndTheMeterShrinksFromItsLeftEdge()
    {
        var target = Obj("Target");
        Add<BoxCollider2D>(target);
        var damagable = Add<Damagable>(target);
        var meter = Obj("Meter", 2, 0);
        meter.transform.localScale = new Vector3(4, 1, 1);
        Add<HealthMeter>(meter, m => m.toWatch = damagable);
        var zone = Obj("Zone");
        Add<BoxCollider2D>(zone, c => c.isTrigger = true);
        Add<LimitedDamageOverTime>(zone, d => { d.dps = 10; d.totalDamage = 15; });

        Engine.Run(2, 0.0625f);
        // The zone stops at its totalDamage of 15, so 100 becomes 85, and it destroys itself; the
        // stub's bool operator makes a destroyed object read false.
        Assert.Equal(85, damagable.Value, 3);
        Assert.False(zone);

        Add<HealthDrainer>(target, d => d.dps = 5);
        Engine.Run(5, 0.0625f);
        // A drainer at 5 per second for 5 s takes 85 down to 60.
        Assert.Equal(60, damagable.Value, 3);
        // At 60% health the scale becomes 4 * 0.6 = 2.4. The centre moves from 2 to 1.2, so the
        // left edge stays at 0, since 2 - 4/2 = 1.2 - 2.4/2.
        Assert.Equal(2.4f, meter.transform.localScale.x, 2);
        Assert.Equal(1.2f, meter.transform.localPosition.x, 2);
    }
}
