/*
 * Buys the player's heroes in the second mode and earns the player's money over time. A UI call to
 * DicedeChar picks a hero slot and caches its Mode2Player in the static mp; on the next Update,
 * HeroCreate buys it if PlayerhaveMoney covers heroCost, and Update then clears the choice, so an
 * unaffordable pick is dropped rather than kept. MoneyController adds 1 to PlayerhaveMoney every
 * moneySpeed seconds.
 */
using UnityEngine;

public class PlayerCharCreate : MonoBehaviour
{
    public static int PlayerhaveMoney;
    private float moneySpeed = 0.5f;
    private int heroNo = 0;
    private float moneyInterval = 0;
    private bool decideNo = false;

    public GameObject[] HeroObject;
    public static Mode2Player mp;


    // Update is called once per frame
    void Update()
    {
        HeroCreate();
        MoneyController();
        // The choice lasts for a single HeroCreate attempt; a pick made after this runs waits for
        // the next frame.
        decideNo = false;
        heroNo = -1;
    }

    /// <summary>
    /// Heroの生成
    /// </summary>
    void HeroCreate()
    {
        if (Game2Cotroller.GameJudge == "途中")
        {
            if (decideNo)
            {
                if (heroNo == 5)
                {
                    // Slot 5 is an income upgrade: with more than 10 money it costs 10 and
                    // shortens the interval by 5%, e.g. from 0.5 to 0.475 seconds.
                    if (PlayerhaveMoney > 10)
                    {
                        moneySpeed = moneySpeed * 0.95f;
                        PlayerhaveMoney -= 10;
                    }

                }
                else if (mp.heroCost <= PlayerhaveMoney)
                {
                    // Slot 3 is never spawned and costs nothing, even when affordable.
                    if (heroNo != 3)
                    {
                        Instantiate(HeroObject[heroNo], transform.position, Quaternion.identity);
                        PlayerhaveMoney -= mp.heroCost;
                        decideNo = false;
                        mp = null;
                    }
                }
            }
        }
    }

    /// <summary>
    /// 時間経過ごとにお金が増える
    /// </summary>
    void MoneyController()
    {
        // The frame that pays out adds no time, so at 0.5 seconds the income is slightly under 2
        // per second.
        if (moneyInterval >= moneySpeed)
        {
            PlayerhaveMoney += 1;
            moneyInterval = 0;
        }
        else
        {
            moneyInterval += Time.deltaTime;
        }
    }

    public void DicedeChar(int no)
    {
        // 6 sets neither the flag nor the choice, so nothing is bought.
        if (no != 6)
        {
            decideNo = true;
            // HeroObject is indexed with no directly, so any value other than 6 must be a valid
            // slot with a Mode2Player.
            mp = HeroObject[no].GetComponent<Mode2Player>();
            heroNo = no;
        }
    }
}
