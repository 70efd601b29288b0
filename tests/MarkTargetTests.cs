/*
 * Places a MarkTarget at (0, 6) with a 10 by 4 search area at the origin, then counts its bolts
 * over 400 frames of 0.05 s, which is 20 s. Each bolt must land on a damagable target inside the
 * area and start from a point above it.
 */
using System.Collections.Generic;
using DigitalRuby.ThunderAndLightning;
using UnityEngine;
using Xunit;

public class MarkTargetTests : Layout
{
    LightningBoltPrefabScript Marker()
    {
        var marker = Obj("Marker", 0, 6);
        var lightning = Add<LightningBoltPrefabScript>(marker);
        Add<MarkTarget>(marker, m =>
        {
            m.lightning = lightning;
            m.searchArea = Add<BoxCollider2D>(Obj("Area"), a => a.size = new Vector2(10, 4));
        });
        return lightning;
    }

    [Fact]
    public void BoltsStrikeDamagableTargetsInTheAreaEveryOneToTwoAndAHalfSeconds()
    {
        var lightning = Marker();
        var inside = new List<Vector3> { new Vector3(-2, 0), new Vector3(3, 1) };
        Target<DamagableLightningTarget>(-2, 0);
        Target<DamagableLightningTarget>(3, 1);
        // The target at x 20 lies outside the 10-wide area, and the rock has a collider but no
        // Damagable, so neither may be struck.
        Target<DamagableLightningTarget>(20, 0);
        Add<BoxCollider2D>(Obj("Rock", 1, 0));
        var struck = new HashSet<Vector3>();

        for (int frame = 0; frame < 400; frame++)
        {
            int count = lightning.Count;
            Engine.Frame(0.05f);
            if (lightning.Count > count)
            {
                Assert.Contains(lightning.LastEnd, inside);
                Assert.InRange(lightning.LastStart.y, 4, 8);
                // Each start must be 4 to 8 high and within 5 horizontally of its end.
                Assert.InRange(lightning.LastStart.x, lightning.LastEnd.x - 5, lightning.LastEnd.x + 5);
                struck.Add(lightning.LastEnd);
            }
        }

        // Over 20 s, one bolt every 1 to 2.5 s gives 8 to 20 bolts.
        Assert.InRange(lightning.Count, 8, 20);
        Assert.Equal(2, struck.Count);
    }

    [Fact]
    public void NoBoltWhenTheAreaHoldsNoDamagableTarget()
    {
        var lightning = Marker();
        Add<BoxCollider2D>(Obj("Rock", 1, 0));

        Engine.Run(5);

        Assert.Equal(0, lightning.Count);
    }
}
