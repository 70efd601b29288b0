/*
 * Checks that TornadoSpawner makes one tornado per two good strikes, so five strikes yield two,
 * which are counted through the tornado score type.
 */
using UnityEngine;
using Xunit;

public class TornadoTests : Layout
{
    [Fact]
    public void EveryStrikesToSpawnGoodStrikesSpawnsOneTornado()
    {
        var bird = Bird();
        // A value of 1000 keeps the target standing through five strikes of 100 each.
        Target<DamagableLightningTarget>(-1.2f, 3.4f, 1000);
        // Each tornado copy counts itself when it starts.
        var tornado = Obj("Tornado");
        Add<AddScoreOnTrigger>(tornado, t => { t.type = "tornado"; t.autoTrigger = true; });
        Engine.KeepOut(tornado);
        Add<TornadoSpawner>(bird, s => { s.strikeNotifier = bird; s.tornadoPrefab = tornado; s.strikesToSpawn = 2; });
        Engine.Frame();

        for (int i = 0; i < 5; i++)
        {
            Strike();
        }
        Engine.Frame();

        Assert.Equal(2, ScoreKeeper.Instance.TargetsScored("tornado"));
    }
}
