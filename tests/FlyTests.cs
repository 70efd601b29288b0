/*
 * Holds input axes for one second. It checks that InputMover moves the bird by speed times axis,
 * that FollowPlayer copies only the bird's height to the camera, and that MovementConstrainer
 * stops the bird at each edge.
 */
using UnityEngine;
using Xunit;

public class FlyTests : Layout
{
    [Fact]
    public void HoldingAnAxisMovesTheBirdAndTheCameraFollowsItsHeight()
    {
        var bird = Obj("Thunderbird");
        Add<InputMover>(bird, m => m.speed = 4);
        var camera = Obj("Camera", 3, 0);
        Add<FollowPlayer>(camera, f => f.toFollow = bird.transform);

        Engine.Hold("Horizontal", -1);
        Engine.Hold("Vertical", 0.5f);
        Engine.Run(1, 0.0625f);

        // At speed 4 the bird reaches x -4 and y 0.5 * 4 = 2, while the camera keeps its x of 3.
        Assert.Equal(new Vector3(-4, 2), bird.transform.position);
        Assert.Equal(new Vector3(3, 2), camera.transform.position);
    }

    [Theory]
    [InlineData("Horizontal", -1, -2, 0)]
    [InlineData("Horizontal", 1, 2, 0)]
    [InlineData("Vertical", -1, 0, -1)]
    [InlineData("Vertical", 1, 0, 1)]
    public void MovementConstrainerStopsTheBirdAtEachBound(string axis, float value, float x, float y)
    {
        var bird = Obj("Thunderbird");
        Add<InputMover>(bird, m => m.speed = 5);
        // The rectangle spans x -2 to 2 and y -1 to 1; at speed 5 a full second would carry the
        // bird past each edge.
        Add<MovementConstrainer>(bird, c => c.bounds = new Rect(-2, -1, 4, 2));

        Engine.Hold(axis, value);
        Engine.Run(1, 0.0625f);

        Assert.Equal(new Vector3(x, y), bird.transform.position);
    }
}
