/*
 * Checks single game rules through real play, one run per test. Each test starts a run, places
 * pool pieces far from the level, sets GameManager fields directly, then steps frames or input
 * lines and asserts the resulting state or save file. Later steps rely on the scene state that
 * earlier steps leave behind.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>The rules, branches and error paths that the jobs rest on.</summary>
public class RuleTests : Play
{
    [Fact]
    public void EnergyIsCappedAt30ByEveryPickupAndTheBoostAddsTenAndFourPoints()
    {
        StartRun();
        GameObject pt2 = Piece(4, 5000), pt3 = Piece(5, 5100), pt5 = Piece(7, 5200);
        Game.energy = 5;
        // From 5 energy this pickup must give 15 energy and 4 points. From 25 the next one must
        // stop at 30, taking the score to 8.
        Touch(pt3.transform.GetChild(1).gameObject);
        Assert.Equal((4, 15f), (Game.score, Game.energy));
        Game.energy = 25;
        Touch(pt3.transform.GetChild(2).gameObject);
        Assert.Equal((8, 30f), (Game.score, Game.energy));
        // These three pickups, each touched at 29.5 energy, must stop at 30 and together add three
        // points (8 to 11).
        foreach (GameObject pickup in new[] { pt2.transform.GetChild(1).gameObject, pt2.transform.GetChild(4).gameObject, pt5.transform.GetChild(1).gameObject })
        {
            Game.energy = 29.5f;
            Touch(pickup);
            Assert.Equal(30, Game.energy);
        }
        Assert.Equal(11, Game.score);
    }

    [Fact]
    public void EveryPickupKindBringsACometAndAMeteorWithTheWarningAtTheirThresholds()
    {
        StartRun();
        jinggao alarm = Get<jinggao>("Energy");
        float x = 5000;
        foreach ((int id, int child) in new[] { (3, 1), (4, 1), (4, 4), (5, 1), (7, 1) })
        {
            (Game.score, Game.isLiuxing, Game.isyunshi, alarm.IsAlarmActive) = (29, 20, 30, false);
            // Each piece goes 100 further right, starting at 5100, so earlier pieces stay out of
            // reach.
            Touch(Piece(id, x += 100).transform.GetChild(child).gameObject);
            Assert.Equal((40, 70), (Game.isLiuxing, Game.isyunshi));
            Assert.True(alarm.IsAlarmActive);
        }
    }

    [Fact]
    public void OnlyThePlayerCollectsOrIsHurt()
    {
        StartRun();
        GameObject star = Piece(3, 5000).transform.GetChild(1).gameObject;
        // A liuxing instance touching the star must neither take it, score, nor end the run.
        UnityEngine.Object.Instantiate(Game.liuxing, star.transform.position, Quaternion.identity);
        Host.Frame();
        Assert.True(star.activeSelf);
        Assert.Equal(0, Game.score);
        Assert.True(Game.isGame);
    }

    [Fact]
    public void ALineCostingMoreThanTheEnergyLeftIsNotKeptAndNothingIsDrawnAtZeroEnergy()
    {
        StartRun();
        LineRenderer line = Get<LineRenderer>("line");
        Run("down 640 360", "move 700 360");
        Vector3 start = line.GetPosition(0), end = line.GetPosition(1);
        Game.energy = 3;
        // Releasing far away with only 3 energy must leave both the energy and the kept end point
        // unchanged.
        Run("up 1200 700");
        Assert.Equal(3, Game.energy);
        Assert.Equal(end, line.GetPosition(1));

        Game.energy = 0;
        // At zero energy a whole drag must leave the first line in place.
        Run("down 100 100", "move 200 200", "up 300 300");
        Assert.Equal((start, end), (line.GetPosition(0), line.GetPosition(1)));
        Assert.Equal(0, Game.energy);
    }

    [Fact]
    public void LineColliderTurnsDownForALineFallingLeftToRightWhicheverEndIsDrawnFirst()
    {
        StartRun();
        LineRenderer line = Get<LineRenderer>("line");
        Transform col = GameObject.Find("lineCol").transform;
        // In screen pixels, both drags span 128 across and 72 downward, one drawn left to right
        // and one right to left. The atan of dy/dx gives the same angle for either order.
        foreach (string[] drag in new[] { new[] { "down 640 360", "up 768 288" }, new[] { "down 768 360", "up 640 432" } })
        {
            Run(drag);
            Vector3 a = line.GetPosition(0), b = line.GetPosition(1);
            double slope = Math.Atan((b.y - a.y) / (b.x - a.x)) * 180 / Math.PI;
            Assert.True(slope < -20);
            Assert.Equal(slope, JobTests.Angle(col.rotation * Vector3.right), 2);
        }
    }

    [Fact]
    public void TheRunEndsBelowMinus1Point6AboveTenOrWithTheCameraNineAndAHalfAhead()
    {
        StartRun();
        // Each value sits just past its limit: -1.65 is below -1.6, 10.05 is above 10, and the
        // camera is 9.49 ahead.
        var ends = new Action[]
        {
            () => Player.transform.position = new Vector3(Player.transform.position.x, -1.65f, 0),
            () => Player.transform.position = new Vector3(Player.transform.position.x, 10.05f, 0),
            () => Game.cam.position = Player.transform.position + new Vector3(9.49f, 0, -10),
        };
        foreach (Action end in ends)
        {
            Host.Frame();
            Assert.True(Game.isGame);
            end();
            Host.Frame();
            Assert.False(Game.isGame);
            // Restarts the run so the next end case begins from a live game.
            Run("frames 1", "tap again");
        }
    }

    [Fact]
    public void UnlockNeedsFiveThousandAndALockedCharacterAndHidesWhenNoneIsLeft()
    {
        // The unlock button must stay untappable at 4999, and also when every flag from the fourth
        // line on is already 1.
        StartRun("4999", "0", "0", "1", "0", "0", "0", "0", "0", "0");
        Fall();
        Assert.False(Scene.Tap("unlock"));

        StartRun("20000", "0", "0", "1", "1", "1", "1", "1", "1", "1");
        Fall();
        Assert.False(Scene.Tap("unlock"));

        StartRun("20000", "0", "0", "1", "1", "1", "1", "1", "1", "0");
        Fall();
        Run("tap unlock");
        // Unlocking spends 5000 (20000 to 15000), sets the second line to 6 and the last flag to
        // 1.
        Assert.Equal(new[] { "15000", "6", "0", "1", "1", "1", "1", "1", "1", "1" }, File.ReadAllLines(SaveFile));
        Assert.False(Scene.Tap("unlock"));

        // After one unlock, 5000 remains and another flag is still 0, so the button must still
        // catch taps.
        StartRun("10000", "0", "0", "1", "1", "1", "1", "1", "0", "0");
        Fall();
        Run("tap unlock");
        Assert.True(Scene.Catches("unlock"));
    }
}
