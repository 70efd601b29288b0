/*
 * Puts a tagged bird 30 units away, then moves it to x 1.5. The test checks that the caribou
 * switches from idling or eating to running, flees left and settles again once the bird is far
 * enough away.
 */
using UnityEngine;
using Xunit;

public class CaribouTests : Layout
{
    [Fact]
    public void CaribouIdlesOrEatsAndRunsFromTheBirdUntilItIsFarAway()
    {
        var bird = Obj("Thunderbird", 30, 0);
        bird.tag = "Thunderbird";
        var caribou = Obj("Caribou");
        GameObject Part(string name)
        {
            var part = Obj(name, 0, 0, caribou);
            part.SetActive(false);
            return part;
        }
        var c = Add<CaribouController>(caribou, c => (c.idleObject, c.eatingObject, c.runningObject) = (Part("Idle"), Part("Eating"), Part("Running")));
        // True when exactly the given parts are active and every other part is inactive.
        bool Shown(params GameObject[] parts) => System.Array.TrueForAll(new[] { c.idleObject, c.eatingObject, c.runningObject }, p => p.activeSelf == System.Array.IndexOf(parts, p) >= 0);

        Engine.Frame();
        Assert.True(Shown(c.idleObject));
        Engine.Run(30);
        Assert.True(Shown(c.idleObject) || Shown(c.eatingObject));
        // Idling or eating never moves the caribou.
        Assert.Equal(0, caribou.transform.position.x);

        bird.transform.position = new Vector3(1.5f, 0);
        Engine.Frame();
        Assert.True(Shown(c.runningObject));
        Engine.Run(0.5f);
        Assert.True(Shown(c.runningObject));
        Assert.True(caribou.transform.position.x < -2);
        Engine.Run(1);
        Assert.True(Shown(c.idleObject) || Shown(c.eatingObject));
    }
}
