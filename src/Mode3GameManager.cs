/*
 * Runs a timed feeding round in Unity. While the static flag play is true, Update counts down,
 * refreshes the time, feeding and hunger labels, spawns fish and birds on a timer, and checks for
 * a level-up. The time limit shrinks with bardEat, and fishEat and hungryPar feed the display,
 * level-ups and the final result. None of these three is changed here. Once time runs out, Judge
 * waits two seconds, loads the clear or miss scene, and adjusts GameManager's money and fish once.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Mode3GameManager : MonoBehaviour
{
    public static int hungryPar = 100;
    public static int fishEat = 0;
    public static int bardEat = 0;
    public static int level = 1;
    public static int nowBird = 0;
    public static int nowCreacher = 0;
    private int rand;
    public int Par = 8;
    private const int maxCreacher = 10;
    private const int maxBird = 2;
    public static bool up = false;
    private float gameTime;
    public static bool play = false;
    private float createTime = 1.5f;
    public float maxTime = 30;
    private float end;
    private bool reflection;

    public GameObject GameText;
    public GameObject Fish1;
    public GameObject Fish2;
    public GameObject Bird;
    public GameObject FishEatText;
    public GameObject HungryParText;
    public GameObject Mode3Button;
    GameObject Create;

    // Start is called before the first frame update
    void Start()
    {
        play = true;
    }

    // Update is called once per frame
    void Update()
    {
        if (play)
        {
            // Each bird eaten takes a tenth of maxTime away. With maxTime 30 and bardEat 2, the
            // round stops when gameTime reaches 24.
            if (maxTime > gameTime + bardEat * maxTime / 10)
            {
                gameTime += Time.deltaTime;

                // The bird penalty is the same tenth of maxTime as in the stop test. The +1 keeps
                // the display from reaching 00 while time remains.
                GameText.GetComponent<Text>().text = string.Format("{0:D2}", (int)(maxTime - (gameTime + bardEat * maxTime / 10) + 1));
                FishEatText.GetComponent<Text>().text = "エサやり回数" + string.Format("{0:D2}", fishEat);
                HungryParText.GetComponent<Text>().text = "空腹度" + string.Format("{0:D2}", hungryPar);

                CharCreate();
                LevelUp();
            }
            else
            {
                play = false;
            }
        }
        else
        {
            Judge();
        }
    }

    void CharCreate()
    {
        // Spawn interval is 1/√level: 1 s at level 1, 0.5 s at level 4. createTime starts at 1.5,
        // so the first call spawns at once.
        if (createTime >= (1 / Mathf.Sqrt(level)))
        {
            for (int i = 0; i < level; i++)
            {
                // Only this class changes nowCreacher, and only by adding to it. After 10 spawns,
                // every later burst creates nothing.
                if (maxCreacher > nowCreacher)
                {
                    if (maxBird <= nowBird)
                    {
                        // With the bird cap reached, the result stays below Par, so only fish are
                        // chosen. The -1 shifts it down, and the int cast truncates toward zero.
                        rand = (int)((Random.value * Par) - 1);
                    }
                    else
                    {
                        // Gives 0 to 10. Any value of Par or more becomes a bird, so with Par 8
                        // that is 8, 9 or 10.
                        rand = (int)(Random.value * 10);
                    }

                    switch (rand)
                    {
                        case int n when n < Par:
                            // The modulo folds a range result of 5 into 0, so Fish2 comes roughly
                            // one time in five.
                            int RandF = (int)Random.Range(0f, 5f) % 5;
                            switch (RandF)
                            {
                                case 4:
                                    Create = Fish2;
                                    break;
                                case 0:
                                case 1:
                                case 2:
                                case 3:
                                    Create = Fish1;
                                    break;
                            }
                            break;
                        case int n when n > (Par - 1):
                            Create = Bird;
                            nowBird += 1;
                            break;
                    }

                    Instantiate(Create, new Vector2(Random.Range(-7.0f, 7.0f), Random.Range(-5.0f, 5.0f)), Quaternion.identity);
                    nowCreacher += 1;
                }
            }

            createTime = 0;
        }
        else
        {
            createTime += Time.deltaTime;
        }
    }

    void LevelUp()
    {
        // Rearranged, this needs fishEat ≥ 4·level+5, which is 9 feedings at level 1. This class
        // only sets up to true, so after one level-up it blocks further ones.
        if ((up == false) && ((level * 5 + 5) <= (fishEat + level)))
        {
            level += 1;
            up = true;

            // Par drops on even levels, to no lower than 5, which widens the bird range in the
            // roll at 84.
            if ((level % 2) == 0 && (Par > 5)) { Par--; }
        }
    }

    void Judge()
    {
        if (reflection == false)
        {
            // The results are held back for two seconds after play stops.
            if (end > 2.0f)
            {
                //クリア
                if (hungryPar < maxCreacher)
                {
                    SceneManager.LoadScene("Mode3Clear");
                    PlusMoney(Mode3Button);
                }
                //失敗
                else
                {
                    SceneManager.LoadScene("Mode3Miss");
                    LostMoney(Mode3Button);
                }

                GameManager.weekCount++;
                // reflection makes the scene load and payout happen only once.
                reflection = true;
            }
            else
            {
                end += Time.deltaTime;
            }
        }
    }

    /*お金を増やす*/
    void PlusMoney(GameObject modeButton)
    {
        CommandStatus commandCategory = modeButton.GetComponent<CommandStatus>();
        GameManager.haveMoney += commandCategory.plusMoney;
        // Fish gained are multiplied by grewPower, and fish lost (at 176) are divided by it.
        GameManager.haveFish += (int)(commandCategory.changeFish * GameManager.grewPower);
    }

    //お金を減らす
    void LostMoney(GameObject modeButton)
    {
        CommandStatus commandCategory = modeButton.GetComponent<CommandStatus>();
        GameManager.haveMoney -= commandCategory.plusMoney;
        GameManager.haveFish -= (int)(commandCategory.changeFish / GameManager.grewPower);
    }
}
