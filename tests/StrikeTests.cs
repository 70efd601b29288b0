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
