/*
 * Runs several scenery behaviours side by side and checks positions, alpha, activation and sprites
 * at set times. It covers movers, a fly-to, a fade-in, a delayed enable, a random teleport, a
 * collision destroy, two frame animators and a two-panel scroller.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class SceneryTests : Layout
{
    static readonly Sprite a = new Sprite { name = "a" }, b = new Sprite { name = "b" }, c = new Sprite { name = "c" };

    [Fact]
    public void SceneryMovesFadesAndEnablesOnTime()
    {
        var mover = Obj("Cloud", 0, 5);
        Add<ConstantMover>(mover, m => { m.speed = 4; m.speedY = 1; });
        var boat = Obj("Boat");
        Add<ConstantMover>(boat, m => m.speed = 4);
        Add<StopMovementAt>(boat, s => s.distance = 3);
        var bird = Obj("Thunderbird", 8, 0);
        bird.tag = "Thunderbird";
        var flier = Obj("Spirit");
        Add<FlyTo>(flier, f => { f.targetTag = "Thunderbird"; f.tweenAccel = 0.5f; });
        var fader = Add<SpriteRenderer>(Obj("Sign"));
        Add<FadeIn>(fader.gameObject, f => f.duration = 2);
        var first = Obj("First");
        var second = Obj("Second");
        first.SetActive(false);
        second.SetActive(false);
        // The null in the middle checks that the enabler gets past an empty slot, since second is
        // still expected to switch on later.
        Add<DelayedEnable>(Obj("Enabler"), d => { d.objects = new[] { first, null, second }; d.delay = 1; });
        var teleporter = Obj("Fish");
        Add<RandomTeleport>(teleporter, t => { t.minY = 2; t.maxY = 4; t.delay = 0.5f; });
        var hit = Obj("Hit");
        Add<BoxCollider2D>(hit, c => c.isTrigger = true);
        Add<DestroyOnCollision>(hit);

        Engine.Run(0.5f, 0.0625f);
        // Speeds 4 and 1 for 0.5 s move (0, 5) to (2, 5.5).
        Assert.Equal(new Vector3(2, 5.5f), mover.transform.position);
        Assert.True(first.activeSelf);
        Assert.False(second.activeSelf);
        // A quarter of the 2 s fade gives alpha 0.25.
        Assert.Equal(0.25f, fader.color.a, 3);
        Assert.True(hit);
        var heights = new HashSet<float>();
        for (int i = 0; i < 8; i++)
        {
            Engine.Run(0.5f, 0.0625f);
            heights.Add(teleporter.transform.position.y);
        }
        // At speed 4 the boat would reach x 18 in 4.5 s, but it stops at distance 3.
        Assert.Equal(new Vector3(3, 0), boat.transform.position);
        // After 4.5 s the spirit sits on the bird at (8, 0).
        Assert.Equal(new Vector3(8, 0), flier.transform.position);
        Assert.True(second.activeSelf);
        // Eight distinct heights, one for each half second of delay, all between minY and maxY.
        Assert.Equal(8, heights.Count);
        Assert.All(heights, y => Assert.InRange(y, 2, 4));

        // Giving the bird a collider and moving it onto the trigger at the origin destroys the
        // trigger's object on the next frame.
        Add<BoxCollider2D>(bird).transform.position = Vector3.zero;
        Engine.Frame();
        Assert.False(hit);
    }

    [Fact]
    public void SpriteAnimatorKeepsLeftoverTimeAndRandomAnimatorPicksByWeight()
    {
        var animated = Add<SpriteRenderer>(Obj("Flag"));
        Add<SpriteAnimator>(animated.gameObject, s => { s.sprites = new List<Sprite> { a, b, c }; s.fps = 8; });
        var random = Add<SpriteRenderer>(Obj("Lights"));
        Add<RandomSpriteAnimator>(random.gameObject, r =>
        {
            r.sprites = new List<RandomSpriteAnimator.WeightedSprite> { new() { sprite = a, weight = 1 }, new() { sprite = b, weight = 3 }, new() { sprite = c } };
            r.minDuration = r.maxDuration = 0.1f;
        });

        // At 8 fps a sprite lasts 0.125 s. After 0.1875 s the animator shows b with 0.0625 s left
        // over; adding another 0.1875 s makes three frames, which wraps to a. If the leftover time
        // were dropped, the second step would show c instead.
        Engine.Frame(0.1875f);
        Assert.Equal(b, animated.sprite);
        Engine.Frame(0.1875f);
        Assert.Equal(a, animated.sprite);
        var picks = new Dictionary<Sprite, int> { [a] = 0, [b] = 0, [c] = 0 };
        for (int i = 0; i < 400; i++)
        {
            Engine.Frame(0.2f);
            picks[random.sprite]++;
        }
        // c's weight is left unset and it is expected never to be picked. b has weight 3 out of 4,
        // so about 300 of the 400 picks.
        Assert.Equal(0, picks[c]);
        Assert.InRange(picks[b], 260, 340);
    }

    [Fact]
    public void ScrollPanelsStayOneWidthApartAndShowTheirCell()
    {
        var scroller = Obj("Background");
        var panels = new List<SpriteRenderer> { Add<SpriteRenderer>(Obj("Left", 0, 0, scroller)), Add<SpriteRenderer>(Obj("Right", 0, 0, scroller)) };
        Add<ScrollController>(scroller, s => { s.sprites = new List<Sprite> { a, b, c }; s.panels = panels; s.width = 10; });

        Engine.Frame();
        // With width 10 the panels start at 0 and 10 and show the first two sprites.
        Assert.Equal((0, 10), (panels[0].transform.position.x, panels[1].transform.position.x));
        Assert.Equal((a, b), (panels[0].sprite, panels[1].sprite));
        scroller.transform.position = new Vector3(-15, 0);
        Engine.Frame();
        // With the scroller at -15, panel 0 jumps a width ahead to local 20 and shows c, the
        // sprite at index 20 / 10. Panel 1 stays at local 10 and keeps b.
        Assert.Equal((5, -5), (panels[0].transform.position.x, panels[1].transform.position.x));
        Assert.Equal((c, b), (panels[0].sprite, panels[1].sprite));
    }
}
