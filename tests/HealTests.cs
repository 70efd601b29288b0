/*
 * Strikes a healable target three times. The first strike brings health to 100 and the second to
 * 200, past the full 150, which raises one heal event and one sound and swaps the dead object for
 * the healed one. Once the target is full, the third strike hits the other target instead.
 */
using UnityEngine;
using Xunit;

public class HealTests : Layout
{
    [Fact]
    public void StrikesHealUntilFullThenGoElsewhere()
    {
        Bird();
        var target = Obj("Restorable", -1.2f, 3.4f);
        Add<BoxCollider2D>(target);
        var healable = Add<Healable>(target, h =>
        {
            h.fullHealth = 150;
            h.deadObject = Obj("Dead", 0, 0, target);
            h.healedObject = Obj("Healed", 0, 0, target);
        });
        Add<HealableLightningTarget>(target, t => t.healable = healable);
        Add<ChanneledSound>(target, s => s.source = Add<AudioSource>(target));
        Add<PlaySoundOnHeal>(target, p => p.healSound = Clip("healed"));
        var other = Target<DamagableLightningTarget>(-2, 3.5f);
        Engine.Frame();
        int healed = 0;
        healable.OnHealed += h => healed++;

        Strike();
        Assert.Equal(100, healable.Value);
        Assert.True(healable.deadObject.activeSelf);
        Assert.Equal(0, Logged("Sound: healed"));

        Strike();
        Assert.False(healable.deadObject.activeSelf);
        Assert.True(healable.healedObject.activeSelf);
        Assert.Equal(1, healed);
        Assert.Equal(1, Logged("Sound: healed"));

        Strike();
        Assert.Equal(200, healable.Value);
        // The other target loses one strike's 100 from its default 500.
        Assert.Equal(400, other.Value);
        Assert.Equal(1, healed);
    }
}
