/*
 * Plays the tower battle with Random seeded to 2, resetting the judge string, both tower HPs and
 * both money pools before each test starts Mode2. Count, WaitWhile and StrikesTheTowerInPlace work
 * over Engine.Objects and frame waits. Tests buy heroes by sending DicedeChar with an index, move
 * units or set HP directly, and read the statics to check purchases, fights, gifts, tower damage,
 * the finish text and Reset.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The tower battle, through the scene as play builds it.
/// </summary>
public class Mode2Tests
{
    public Mode2Tests()
    {
        Game2Cotroller.GameJudge = "途中";
        Mode2EnemyManager.towerEnemyHp = 100;
        Game2Player.towerPlayerHp = 50;
        PlayerCharCreate.PlayerhaveMoney = 0;
        EnemySpawn.haveMoney = 0;
        Random.InitState(2);
        Program.Start("Mode2");
    }

    /// <summary>
    /// Objects of that name, or of that tag.
    /// </summary>
    private static int Count(string name)
    {
        // Matching name or tag lets "Enemy" count tagged enemies while "Hero2(Clone)" counts one
        // hero type by name.
        return Engine.Objects.Count(o => o.name == name || o.CompareTag(name));
    }

    /// <summary>
    /// Frames pass while the condition holds, for at most 20 s.
    /// </summary>
    private static void WaitWhile(System.Func<bool> condition)
    {
        // 1200 frames at 60 per second are 20 s; timing out doesn't fail here, so the caller's
        // next assertion catches it.
        for (int i = 0; i < 1200 && condition(); i++)
        {
            Program.Run("wait 1");
        }
    }

    /// <summary>
    /// Over the next attack cycle the unit stays where it is and the tower loses HP.
    /// </summary>
    private static void StrikesTheTowerInPlace(GameObject unit, System.Func<int> towerHp)
    {
        // The tower's HP is read through a delegate so the same helper serves either tower's
        // static.
        int hp = towerHp();
        float x = unit.transform.position.x;
        Program.Run("wait 40");
        Assert.True(towerHp() < hp);
        // An unchanged x shows the unit attacked without walking on.
        Assert.Equal(x, unit.transform.position.x);
    }

    [Fact]
    public void HeroesBringDownTheEnemyTower()
    {
        // Buys index 1 once a second while the judge stays "途中", at most 200 times.
        for (int i = 0; i < 200 && Game2Cotroller.GameJudge == "途中"; i++)
        {
            Program.Run("send PlayerCharCreate DicedeChar 1");
            Program.Run("wait 60");
        }
        Assert.Contains("FinishText: 成功", Program.Run("wait 200"));
        // Space after the finish loads the scene named "成功".
        Program.Run("hold Space 1");
        Assert.Equal("成功", Engine.SceneName);
    }

    [Fact]
    public void PurchasesTakeTheCostOrBuyNothing()
    {
        // Index 1 costs 10, leaving 2 of 12 and one Hero2; index 6 must not put Error on the
        // screen.
        PlayerCharCreate.PlayerhaveMoney = 12;
        Program.Run("send PlayerCharCreate DicedeChar 1");
        Assert.Equal(2, PlayerCharCreate.PlayerhaveMoney);
        Assert.Equal(1, Count("Hero2(Clone)"));
        Assert.DoesNotContain("Error", Program.Run("send PlayerCharCreate DicedeChar 6"));

        // With 2 left, index 1 can't be paid, so money and the Hero2 count stay put.
        Program.Run("send PlayerCharCreate DicedeChar 1");
        Assert.Equal(2, PlayerCharCreate.PlayerhaveMoney);
        Assert.Equal(1, Count("Hero2(Clone)"));

        // 6 after a choice that money couldn't pay buys nothing either.
        PlayerCharCreate.PlayerhaveMoney = 12;
        Assert.DoesNotContain("Error", Program.Run("send PlayerCharCreate DicedeChar 6"));
        Assert.Equal(12, PlayerCharCreate.PlayerhaveMoney);
        Assert.Equal(1, Count("Hero2(Clone)"));

        // Index 5 takes 10 of 11, yet no Hero6 clone is expected.
        PlayerCharCreate.PlayerhaveMoney = 11;
        Program.Run("send PlayerCharCreate DicedeChar 5");
        Assert.Equal(1, PlayerCharCreate.PlayerhaveMoney);
        Assert.Equal(0, Count("Hero6(Clone)"));
    }

    [Fact]
    public void HeroAndEnemyFightUntilOneIsGoneAndTheGiftIsPaid()
    {
        PlayerCharCreate.PlayerhaveMoney = 40;
        // Index 4 spawns Hero5.
        Program.Run("send PlayerCharCreate DicedeChar 4");
        Mode2Player hero = Program.Find("Hero5(Clone)", false).GetComponent<Mode2Player>();
        for (int i = 0; i < 1200; i++)
        {
            // The enemies alive this frame are kept so the next frame can tell which one was
            // destroyed.
            Mode2Enemy[] enemies = Engine.Objects.Select(o => o.GetComponent<Mode2Enemy>()).Where(e => e != null).ToArray();
            int money = PlayerCharCreate.PlayerhaveMoney;
            bool fighting = hero.touch;
            Program.Run("wait 1");
            // Unity's overloaded == matches a destroyed enemy, while "is null" checks the real
            // reference, which FirstOrDefault leaves null only when none fell.
            Mode2Enemy slain = enemies.FirstOrDefault(e => e == null);
            if (!(slain is null))
            {
                // Money rose by the slain enemy's gift plus at most 1 from other income that
                // frame, and the hero was fighting the frame before.
                Assert.InRange(PlayerCharCreate.PlayerhaveMoney - money - slain.enemyGift, 0, 1);
                Assert.True(fighting);
                return;
            }
        }
        Assert.Fail("No enemy was slain.");
    }

    [Fact]
    public void UnitsAtATowerStrikeItOnAfterTheirFoeThereFalls()
    {
        // High tower HP keeps either tower from falling during this test.
        Mode2EnemyManager.towerEnemyHp = 1000;
        Game2Player.towerPlayerHp = 1000;
        PlayerCharCreate.PlayerhaveMoney = 40;
        Program.Run("send PlayerCharCreate DicedeChar 4");
        GameObject hero = Program.Find("Hero5(Clone)", false);
        // At x -7.5 the hero should reach the enemy tower; it waits for enemies to arrive and all
        // fall, then must hit that tower in place.
        hero.transform.position = new Vector3(-7.5f, 0, 0);
        WaitWhile(() => Count("Enemy") == 0);
        WaitWhile(() => Count("Enemy") > 0);
        StrikesTheTowerInPlace(hero, () => Mode2EnemyManager.towerEnemyHp);

        Object.Destroy(hero);
        WaitWhile(() => Count("Enemy") == 0);
        GameObject enemy = Engine.Objects.First(o => o.CompareTag("Enemy"));
        enemy.transform.position = new Vector3(7.5f, 0, 0);
        PlayerCharCreate.PlayerhaveMoney = 5;
        Program.Run("send PlayerCharCreate DicedeChar 0");
        // Index 0 costs 5 and spawns Hero1; one HP lets the enemy at 7.5 kill it quickly, then
        // strike the player tower.
        Program.Find("Hero1(Clone)", false).GetComponent<Mode2Player>().heroHp = 1;
        WaitWhile(() => Count("Hero1(Clone)") > 0);
        StrikesTheTowerInPlace(enemy, () => Game2Player.towerPlayerHp);
    }

    [Fact]
    public void WithNoHeroesThePlayerTowerFallsAndResetStartsOver()
    {
        string screen = "";
        // With no heroes bought, the player tower is given up to 60 s to fall.
        for (int i = 0; i < 60 && Game2Cotroller.GameJudge == "途中"; i++)
        {
            screen = Program.Run("wait 60");
        }
        Assert.Contains("FinishText: 失敗", screen);
        Assert.Contains("PlayerHp: HP：00", screen);

        // Reset must restore the values the constructor set, including both money pools at 0.
        Program.Find("Game2", false).SendMessage("Reset");
        Assert.Equal("途中", Game2Cotroller.GameJudge);
        Assert.Equal(50, Game2Player.towerPlayerHp);
        Assert.Equal(100, Mode2EnemyManager.towerEnemyHp);
        Assert.Equal(0, PlayerCharCreate.PlayerhaveMoney);
        Assert.Equal(0, EnemySpawn.haveMoney);

        // Escape reloads Mode2 itself.
        Program.Run("hold Escape 1");
        Assert.Equal("Mode2", Engine.SceneName);
    }
}
