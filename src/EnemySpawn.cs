/*
 * Buys units for the opposing side in the second mode while Game2Cotroller.GameJudge is "途中", and
 * earns the money for them over time. Each frame EnemyCreate picks a slot if none is chosen and
 * buys it when haveMoney covers its cost, then MoneyController adds 1 to haveMoney every
 * moneySpeed seconds.
 */
using UnityEngine;

public class EnemySpawn : MonoBehaviour
{
    public static int haveMoney;
    private float moneySpeed = 0.5f;
    private int enemyNo = 0;
    private float moneyInterval = 0;
    private bool decideNo = false;


    public GameObject[] EnemyObject;

    private Mode2Enemy em;

    // Update is called once per frame
    void Update()
    {
        EnemyCreate();
        MoneyController();
    }

    /// <summary>
    /// Enemyの生成
    /// </summary>
    void EnemyCreate()
    {
        if (Game2Cotroller.GameJudge == "途中")
        {
            if (!decideNo)
            {
                // Random.value lies in [0, 1], so this gives 0 to 3; 3 is never locked in and is
                // rerolled every frame, while 0 to 2 stay chosen until bought.
                enemyNo = (int)(Random.value * 4) % 4;
                if (enemyNo != 3)
                {
                    decideNo = true;
                    em = EnemyObject[enemyNo].GetComponent<Mode2Enemy>();
                }
            }
            if (enemyNo == 3)
            {
                if (haveMoney > 10)
                {
                    // Rolling 3 with more than 10 money spends 10 to shorten the income interval
                    // by 5%, e.g. from 0.5 to 0.475 seconds.
                    moneySpeed = moneySpeed * 0.95f;
                    haveMoney -= 10;
                    decideNo = false;
                }
            }
            else if (em.enemyCost <= haveMoney)
            {
                if (enemyNo != 3)
                {
                    Instantiate(EnemyObject[enemyNo], transform.position, Quaternion.identity);
                    // The price is read from the chosen prefab's Mode2Enemy; clearing decideNo
                    // makes the next frame roll a new unit.
                    haveMoney -= em.enemyCost;
                    decideNo = false;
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
            haveMoney += 1;
            moneyInterval = 0;
        }
        else
        {
            moneyInterval += Time.deltaTime;
        }
    }
}
