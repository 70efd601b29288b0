/*
 * Follows two trigger chains. In the menu, a click hides the cursor, starts a camera fade,
 * activates the title and then starts a delayed load, each step handing off through its next
 * field, and the intro video's end then loads the game. The second test fires triggerables only on
 * contact with the bird, removes an object on a timer and launches the bird after a delayed key
 * press.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Video;
using Xunit;

public class TriggerTests : Layout
{
    [Fact]
    public void MenuClickFadesThenLoadsTheIntroWhoseVideoEndLoadsTheGame()
    {
        string scene = null;
        GameObject title = null;
        SpriteRenderer sprite = null;
        Engine.AddScene("Menu", () =>
        {
            scene = "Menu";
            title = Obj("Title");
            title.SetActive(false);
            var load = Add<DelayedLoadLevel>(title, l => { l.sceneName = "Intro"; l.delay = 0.5f; });
            var activate = Add<ActivateOnTrigger>(Obj("Show"), a => { a.toActivate = title; a.nextTrigger = load; });
            var fade = Add<TriggerCameraFade>(Obj("Fade"), f => { f.nextTriggerable = activate; f.delay = 0.5f; f.duration = 1; });
            var cursor = Add<SetMouseCursor>(Obj("Cursor"), c => { c.cursorVisible = false; c.nextTrigger = fade; });
            var button = Obj("Button");
            Add<BoxCollider2D>(button);
            sprite = Add<SpriteRenderer>(button);
            Add<DarkenOnMouseOver>(button, d => d.mouseOver = Color.grey);
            Add<ClickTrigger>(button, c => c.trigger = cursor);
        });
        Engine.AddScene("Intro", () =>
        {
            scene = "Intro";
            var video = Obj("Video");
            var player = Add<VideoPlayer>(video, p => p.clip = new VideoClip { length = 2 });
            Add<LoadSceneOnVideoEnd>(video, l => { l.player = player; l.trigger = Add<LoadLevel>(video, l => l.sceneName = "Game"); });
        });
        Engine.AddScene("Game", () => scene = "Game");
        SceneManager.LoadScene("Menu");
        Engine.Run(0.1f);

        // The button's default box collider covers (0.2,0.2) but not (2,0), so the sprite turns
        // grey and then goes back to transparent black.
        Engine.MouseAt(new Vector2(0.2f, 0.2f));
        Assert.Equal(Color.grey, sprite.color);
        Engine.MouseAt(new Vector2(2, 0));
        Assert.Equal(new Color(0, 0, 0, 0), sprite.color);
        Engine.MouseAt(Vector2.zero);
        Engine.Click();
        Assert.False(Cursor.visible);
        // The title activates at fade delay plus duration, 0.5 + 1 = 1.5 s after the click, which
        // falls between the 1.4 s and 1.6 s checks.
        Engine.Run(1.4f);
        Assert.False(title.activeSelf);
        Engine.Run(0.2f);
        Assert.True(title.activeSelf);
        // The title's DelayedLoadLevel adds 0.5 s, so the scene is still Menu at 1.9 s and Intro
        // by 2.1 s.
        Engine.Run(0.3f);
        Assert.Equal("Menu", scene);
        Engine.Run(0.2f);
        Assert.Equal("Intro", scene);
        // The two-second video ends about 2 s after Intro loads, which falls between these two
        // checks.
        Engine.Run(1.9f);
        Assert.Equal("Intro", scene);
        Engine.Run(0.2f);
        Assert.Equal("Game", scene);
    }

    [Fact]
    public void ContactsAndKeysFireTheirTriggers()
    {
        var bird = Obj("Thunderbird", -3, 0);
        Add<BoxCollider2D>(bird);
        Add<MovementConstrainer>(bird, c => c.bounds = new Rect(-5, -5, 10, 10));
        var mover = Add<InputMover>(bird);
        var body = Add<Rigidbody2D>(bird, r => r.gravityScale = 0);
        var rock = Obj("Rock", 3, 0);
        Add<BoxCollider2D>(rock);
        var prefab = Obj("Spark", 0, 9);
        Add<BoxCollider2D>(prefab);
        Engine.KeepOut(prefab);
        var zone = Obj("Zone");
        Add<BoxCollider2D>(zone, c => c.isTrigger = true);
        var spawner = Obj("Spawner", 7, 7, zone);
        Add<CollisionTrigger>(zone, c =>
        {
            c.triggeredBy = bird;
            c.toTrigger = new Triggerable[]
            {
                Add<SpawnPrefab>(spawner, s => s.prefab = prefab),
                Add<SpawnPrefab>(spawner, s => { s.prefab = prefab; s.spawnWorld = false; }),
                Add<PlayClipOnTrigger>(zone, p => { p.clip = Clip("zap"); p.sound = Add<ChanneledSound>(zone, s => s.source = Add<AudioSource>(zone)); }),
                Add<DisableTrigger>(zone, d => d.toDisable = mover),
            };
        });
        var flyout = Add<ThunderbirdFlyout>(Obj("Flyout"), f => { f.thunderbird = bird; f.accelForce = new Vector2(0, 8); });
        var doomed = Obj("Doomed");
        Add<DestroyAfterTime>(doomed, d => { d.autoTrigger = true; d.duration = 1; });
        Add<KeyTrigger>(Obj("Key"), k => k.trigger = Add<DelayTrigger>(k.gameObject, d => { d.next = flyout; d.delay = 0.5f; }));

        // The rock overlaps the zone but is not the triggeredBy object, so half a second passes
        // with nothing fired.
        rock.transform.position = Vector3.zero;
        Engine.Run(0.5f, 0.0625f);
        Assert.True(mover.enabled);
        bird.transform.position = new Vector3(0.5f, 0);
        // A single frame of contact with the bird fires all four triggerables.
        Engine.Frame(0.0625f);
        Assert.False(mover.enabled);
        Assert.Equal(1, Logged("Sound: zap"));
        // A Spark is found at (0,9), and the copy at the spawner's (7,7) has zone as its parent.
        Assert.Equal("Spark", Physics2D.OverlapCircleAll(new Vector2(0, 9), 0.1f)[0].name);
        Assert.Equal(zone.transform, Physics2D.OverlapCircleAll(new Vector2(7, 7), 0.1f)[0].transform.parent);
        // A destroyed Unity object compares as false, so these checks show DestroyAfterTime
        // removing it between about 0.56 s and 1.06 s.
        Assert.True(doomed);
        Engine.Run(0.5f, 0.0625f);
        Assert.False(doomed);

        Engine.Press("Fire");
        // DelayTrigger holds the flyout back for 0.5 s, so the constrainer is still on at 0.25 s.
        Engine.Run(0.25f, 0.0625f);
        Assert.True(bird.GetComponent<MovementConstrainer>().enabled);
        Engine.Run(2, 0.0625f);
        Assert.False(bird.GetComponent<MovementConstrainer>().enabled);
        // An upward force of 8 on the default unit mass, over the roughly 1.75 s left after the
        // delay, gives about 14.
        Assert.InRange(body.velocity.y, 13, 15);
        Engine.Run(1, 0.0625f);
        // One more second leaves the body stopped between 15 and 18 up.
        Assert.Equal(Vector2.zero, body.velocity);
        Assert.InRange(bird.transform.position.y, 15, 18);
    }
}
