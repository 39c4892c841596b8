/*
 * Plays the boat run frame by frame, assuming 60 frames per second. The constructor zeroes the
 * Mode1GameManager and CruiserController statics and seeds Random with 1 so spawns repeat. Started
 * opens the scene, presses Space and waits out the countdown. Tests then place the cruiser or an
 * enemy directly and check the timer, damage count, edge limits and the payout written to
 * GameManager when the run ends.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The boat run, through the scene as play builds it.
/// </summary>
public class Mode1Tests
{
    public Mode1Tests()
    {
        HomeTests.StartingStatics();
        Mode1GameManager.start = 0;
        Mode1GameManager.gameStart = false;
        Mode1GameManager.lostTime = 0;
        Mode1GameManager.totalMove = 0;
        Mode1GameManager.clone = 0;
        CruiserController.nowPosition = new Vector3(0, 0, 0);
        CruiserController.icon = false;
        Random.InitState(1);
    }

    /// <summary>
    /// Opens the scene, presses Space and lets the countdown and half a second pass.
    /// </summary>
    private static Mode1GameManager Started()
    {
        Program.Start("Mode1");
        Program.Run("hold Space 1");
        // 210 frames are 3.5 s: the countdown plus half a second.
        Program.Run("wait 210");
        return Program.Find("Mode1GameManager", false).GetComponent<Mode1GameManager>();
    }

    [Fact]
    public void RunIsJudgedOnceWhenItEnds()
    {
        Program.Start("Mode1");
        // Without Space the run never starts, so two idle seconds leave week and money untouched.
        Program.Run("wait 120");
        Assert.Equal(0, GameManager.weekCount);
        Assert.Equal(1000, GameManager.haveMoney);

        Assert.Contains("CountDown: 3", Program.Run("hold Space 1"));
        string screen = "";
        // Waits in 60-frame steps, at most 80 of them, and stops as soon as the end text shows.
        for (int i = 0; i < 80 && !screen.Contains("End: 終了！"); i++)
        {
            screen = Program.Run("wait 60");
        }
        Assert.Contains("Time: 00", screen);
        // After 100 more frames the scene is Mode1Clear and the result is applied once: money 1000
        // to 1100 and fish 100 to 110, each ten percent more, grewPower 1.1 and one week.
        Program.Run("wait 100");

        Assert.Equal("Mode1Clear", Engine.SceneName);
        Assert.Equal(1100, GameManager.haveMoney);
        Assert.Equal(110, GameManager.haveFish);
        Assert.Equal(1.1f, GameManager.grewPower);
        Assert.Equal(1, GameManager.weekCount);
    }

    [Fact]
    public void HitCostsFiveSecondsOfTheTimeShown()
    {
        Mode1GameManager manager = Started();
        GameObject cruiser = Program.Find("Cruiser(Clone)", false);
        float before = manager.maxTime;
        // Moving an enemy onto the cruiser forces a hit; the 0.1 margin allows for the clock's own
        // tick over the two frames.
        Program.Find("Enemy(Clone)", false).transform.position = cruiser.transform.position;
        string screen = Program.Run("wait 2");
        Assert.InRange(before - manager.maxTime, 5f, 5.1f);
        // The screen shows maxTime truncated to an int.
        Assert.Contains("Time: " + (int)manager.maxTime, screen);
    }

    [Fact]
    public void DriftingBehindCostsMarksAndShowsTheMarker()
    {
        Mode1GameManager manager = Started();
        // x of -10.5 lies left of where steering stops, so within 70 frames one mark is taken and
        // the icon appears; 100 frames of D bring the cruiser back and the icon goes.
        CruiserController.nowPosition = new Vector3(-10.5f, 0, 0);
        Assert.Contains("CruiseIcon(Clone)", Program.Run("wait 70"));
        Assert.Equal(1, manager.damageCount);
        Assert.DoesNotContain("CruiseIcon(Clone)", Program.Run("hold D 100"));
    }

    [Fact]
    public void SteeringStopsAtTheEdges()
    {
        Started();
        // Starting 0.1 inside the corner, 30 frames of W then D may pass the edge by at most 0.02.
        CruiserController.nowPosition = new Vector3(9.9f, 4.9f, 0);
        Program.Run("hold W 30");
        Program.Run("hold D 30");
        Assert.InRange(CruiserController.nowPosition.y, 4.9f, 5.02f);
        Assert.InRange(CruiserController.nowPosition.x, 9.9f, 10.02f);
        CruiserController.nowPosition = new Vector3(-9.9f, -4.9f, 0);
        Program.Run("hold Left 30");
        Assert.InRange(CruiserController.nowPosition.x, -10.04f, -9.9f);
        Program.Run("hold Down 30");
        Assert.InRange(CruiserController.nowPosition.y, -5.02f, -4.9f);
    }
}
