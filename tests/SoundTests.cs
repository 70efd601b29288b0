/*
 * Checks that a ChanneledSound with no source of its own plays through the main camera's
 * AudioSource. A second play replaces the first clip while both plays are still logged.
 * PlayClipAfterDelay starts its source only once its one-second delay has passed.
 */
using UnityEngine;
using Xunit;

public class SoundTests : Layout
{
    [Fact]
    public void ChanneledSoundFallsBackToTheCameraAndEachPlayCutsTheLast()
    {
        var camera = Obj("Camera");
        camera.tag = "MainCamera";
        Add<Camera>(camera);
        var cameraSource = Add<AudioSource>(camera);
        var sound = Add<ChanneledSound>(Obj("Thunder"));
        var delayed = Add<AudioSource>(Obj("Drum"), s => s.clip = Clip("drum"));
        Add<PlayClipAfterDelay>(delayed.gameObject, p => { p.source = delayed; p.delay = 1; });
        Engine.Frame();

        sound.Play(Clip("rumble"));
        sound.Play(new[] { Clip("crack") });
        Assert.Equal("crack", cameraSource.clip.name);
        Assert.Equal(2, Logged("Sound: rumble") + Logged("Sound: crack"));
        // 0.9 s is just under the delay and the extra 0.2 s takes it just over.
        Engine.Run(0.9f);
        Assert.False(delayed.isPlaying);
        Engine.Run(0.2f);
        Assert.True(delayed.isPlaying);
    }
}
