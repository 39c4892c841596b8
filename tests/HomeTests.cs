/*
 * Checks the home screen by starting scenes through Program, sending messages or waiting frames,
 * then reading the returned screen text, the loaded scene name and the GameManager statics.
 * Because those statics outlive a scene, every instance first restores them to new-game values,
 * and the mode test classes call StartingStatics for the same reason.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The scripts' statics outlive a scene, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The home screen, through play's scenes and the stand-in's frames.
/// </summary>
public class HomeTests
{
    /// <summary>
    /// xUnit makes a new instance for each fact, so this constructor runs before every test.
    /// </summary>
    public HomeTests()
    {
        StartingStatics();
    }

    /// <summary>
    /// The home screen's statics as a new game has them.
    /// </summary>
    public static void StartingStatics()
    {
        GameManager.haveFish = 100;
        GameManager.haveMoney = 1000;
        GameManager.weekCount = 0;
        GameManager.grewPower = 1;
    }

    [Fact]
    public void HomeShowsMoneyFishAndWeeksLeft()
    {
        // With two weeks played the screen is expected to show 4 left, in line with the week-six
        // check in the next test.
        GameManager.weekCount = 2;
        string screen = Program.Start("Home");
        Assert.Contains("Money: 1000万円", screen);
        Assert.Contains("Fish: 100匹", screen);
        Assert.Contains("Weeks: 4週", screen);
    }

    [Fact]
    public void SixthWeekClearsOrEndsAndNoFishEnds()
    {
        // At week six the money decides: 1500 with 150 fish reaches Clear, while 1499 with the
        // same fish ends the game.
        GameManager.weekCount = 6;
        GameManager.haveFish = 150;
        GameManager.haveMoney = 1500;
        Program.Start("Home");
        Assert.Equal("Clear", Engine.SceneName);

        GameManager.haveMoney = 1499;
        Program.Start("Home");
        Assert.Equal("End", Engine.SceneName);

        // Before week six, zero fish alone ends the game even with 1500 money.
        GameManager.weekCount = 1;
        GameManager.haveMoney = 1500;
        GameManager.haveFish = 0;
        Program.Start("Home");
        Assert.Equal("End", Engine.SceneName);
    }

    [Fact]
    public void ModeButtonsLoadTheirScenes()
    {
        foreach (string mode in new[] { "Mode1", "Mode2", "Mode3" })
        {
            // Home is started again for each button so the scene loaded by the previous button
            // doesn't carry over.
            Program.Start("Home");
            Assert.Contains("== " + mode + " ==", Program.Run("send " + mode + "Button Load"));
        }
    }

    [Fact]
    public void ResultBackReturnsHome()
    {
        Program.Start("Mode1Clear");
        Assert.StartsWith("== Home ==", Program.Run("send Back Load"));
        // The statics kept across the scene change show the same 1000 money once a frame has
        // passed.
        Assert.Contains("Money: 1000万円", Program.Run("wait 1"));
    }

    [Fact]
    public void PanelsOpenAndClose()
    {
        Program.Start("Home");
        Assert.Null(Program.Find("Panel", false));
        Assert.Contains("\nPanel:", Program.Run("send GameManager Purpse Panel"));
        Assert.DoesNotContain("\nPanel:", Program.Run("send GameManager Hidden Panel"));
        Assert.Contains("\nImage\n", Program.Run("send SetImage Display"));
        Assert.DoesNotContain("\nImage\n", Program.Run("send SetImage Hidden"));
    }

    [Fact]
    public void HintShowsAMessageAndHidesOneIcon()
    {
        Program.Start("Home");
        string[] messages = Program.Find("HintManager", false).GetComponent<HintManager>().message;
        Text hint = Program.Find("HintText", false).GetComponent<Text>();
        Assert.Contains(hint.text, messages);
        // The exclusive or holds only when exactly one of the two icons is missing.
        Assert.True(Program.Find("HintIcon1", false) == null ^ Program.Find("HintIcon2", false) == null);

        // Clearing the text first means the later check sees a message written by ClickMessage,
        // not one left from start.
        hint.text = "";
        Program.Run("send HintManager ClickMessage");
        Assert.Contains(hint.text, messages);
    }
}
