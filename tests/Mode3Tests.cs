/*
 * Plays the feeding round with Random seeded to 3, resetting the home statics and Mode3GameManager
 * statics before starting Mode3. Oldest picks the earliest clone of a fish or bird that survives
 * six frames. Tests send it mouse messages, then check hunger, eat counts, level, the clock text,
 * the creature caps and what the round writes back to GameManager.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The feeding round, through the scene as play builds it.
/// </summary>
public class Mode3Tests
{
    public Mode3Tests()
    {
        HomeTests.StartingStatics();
        Mode3GameManager.hungryPar = 100;
        Mode3GameManager.fishEat = 0;
        Mode3GameManager.bardEat = 0;
        Mode3GameManager.level = 1;
        Mode3GameManager.nowBird = 0;
        Mode3GameManager.nowCreacher = 0;
        Mode3GameManager.up = false;
        Random.InitState(3);
        Program.Start("Mode3");
    }

    /// <summary>
    /// The oldest creature on screen whose name starts so, after it has lived a few frames.
    /// </summary>
    private static GameObject Oldest(string prefix)
    {
        // Clones only, kept in scene order; after six frames any destroyed meanwhile are skipped
        // by Unity's == null.
        GameObject[] before = Engine.Objects.Where(o => o.name.StartsWith(prefix) && Engine.IsClone(o)).ToArray();
        Program.Run("wait 6");
        return before.FirstOrDefault(o => o != null);
    }

    [Fact]
    public void FeedingRoundEndsInItsResult()
    {
        for (int i = 0; i < 400 && Mode3GameManager.play; i++)
        {
            GameObject fish = Oldest("Fish");
            if (fish != null)
            {
                int hunger = Mode3GameManager.hungryPar;
                int eaten = Mode3GameManager.fishEat;
                Program.Run("send " + fish.name + " OnMouseUp");
                // Each feed lowers hunger by 3 or 5, or by all that is left when it would pass
                // zero.
                Assert.Contains(hunger - Mode3GameManager.hungryPar, new[] { 3, 5, hunger });
                Assert.Equal(eaten + 1, Mode3GameManager.fishEat);
            }
        }
        Program.Run("wait 130");
        Assert.Equal("Mode3Clear", Engine.SceneName);
        // 130 frames after play stops the scene is Mode3Clear: money and fish rise fifteen
        // percent, 1000 to 1150 and 100 to 115.
        Assert.Equal(1150, GameManager.haveMoney);
        Assert.Equal(115, GameManager.haveFish);
        Assert.Equal(1, GameManager.weekCount);
    }

    [Fact]
    public void BirdsRaiseHungerAndCutTheRoundAndTheClockStaysAtOrAboveZero()
    {
        int frames = 0;
        while (Mode3GameManager.play && frames < 2400)
        {
            GameObject bird = Oldest("Bird");
            // Frames are counted by hand, six per Oldest and one per click, to time the round.
            frames += 6;
            // Only the first two birds are clicked, each adding 5 hunger.
            if (bird != null && Mode3GameManager.bardEat < 2)
            {
                int hunger = Mode3GameManager.hungryPar;
                Program.Run("send Bird(Clone) OnMouseUpAsButton");
                frames++;
                Assert.Equal(hunger + 5, Mode3GameManager.hungryPar);
            }
            // The clock text must never show a negative value.
            Assert.DoesNotContain("GameText: -", Program.Screen());
        }
        Assert.Equal(2, Mode3GameManager.bardEat);
        // With two birds the round lasts 24 to 24.5 s.
        Assert.InRange(frames / 60f, 24f, 24.5f);
        Program.Run("wait 130");
        Assert.Equal("Mode3Miss", Engine.SceneName);
        // A miss cuts money and fish fifteen percent, to 850 and 85.
        Assert.Equal(850, GameManager.haveMoney);
        Assert.Equal(85, GameManager.haveFish);
    }

    [Fact]
    public void FeedingStopsHungerAtZeroAndRaisesTheLevel()
    {
        // Hunger 2 after 8 fish means the ninth feed clamps hunger to 0 and moves the level from 1
        // to 2.
        Mode3GameManager.hungryPar = 2;
        Mode3GameManager.fishEat = 8;
        GameObject fish = null;
        while (fish == null)
        {
            fish = Oldest("Fish");
        }
        Assert.Equal(1, Mode3GameManager.level);
        Program.Run("send " + fish.name + " OnMouseUp");
        Assert.Equal(0, Mode3GameManager.hungryPar);
        Assert.Equal(2, Mode3GameManager.level);
    }

    [Fact]
    public void NoMoreThanTenCreaturesAndTwoBirds()
    {
        // At level 6, over 600 frames, no more than ten clones and two birds may be on screen in
        // any frame.
        Mode3GameManager.level = 6;
        for (int i = 0; i < 600; i++)
        {
            Program.Run("wait 1");
            Assert.InRange(Engine.Objects.Count(o => Engine.IsClone(o)), 0, 10);
            Assert.InRange(Engine.Objects.Count(o => o.name == "Bird(Clone)"), 0, 2);
        }
    }
}
