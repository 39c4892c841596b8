/*
 * Runs the first mode: after Start5 sets gameStart it spawns the cruiser, counts down three
 * seconds, then sets the static play flag that CruiserController reads. During play it spawns
 * waves of enemies in five lanes and computes the time left as gameTime minus elapsed time, minus
 * lostTime from cruiser hits, minus two seconds for each full second the cruiser sits at x <= -10
 * without a horizontal key held. When time runs out it judges the round once, applies the result
 * to GameManager's counters, shows the end text and loads the result scene 1.5 seconds later,
 * resetting the statics it owns.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Mode1GameManager : MonoBehaviour
{
    /// <summary> 敵の生成数の最大値 </summary> 
    private const int MAXCLONE = 4;

    /// <summary> 移動距離 </summary>
    public static float totalMove = 0;

    /// <summary> スタート時間 </summary>
    public static float start = 0;

    /// <summary> 敵に当たって失った時間 </summary>
    public static float lostTime = 0;

    /// <summary> 敵を生成するy軸の位置 </summary>
    private float highPosition = 0;
    /// <summary> ダメージ時間 </summary>
    public float countTime = 0;
    /// <summary> スタート時間 </summary>
    public float startTime = 0;
    /// <summary> ゲーム開始から終了までの時間 </summary>
    public float nowTime = 0;
    /// <summary> 前回敵を生成してからの時間 </summary>
    public float safeTime = 0;
    /// <summary> 敵の生成間隔 </summary>
    public float coolTime = 0.3f;
    /// <summary> 残り時間 </summary>
    public float maxTime = 60;
    /// <summary> ゲーム時間 </summary>
    public float gameTime = 60;
    /// <summary> 終了時間 </summary>
    public float endTime;
    /// <summary> 
    /// 何秒減らすかを変えたい時に格納する変数
    /// damageTimeをint型を格納してcountTimeに加算する 
    /// </summary>
    private int damageTime = 2;
    /// <summary> 一度に生成する敵の数 </summary>
    public int level = 1;
    /// <summary> クルーザーが生成されているかを判断する変数 </summary>
    private int cruiseCreate = 0;

    /// <summary> ゲーム終了時に遷移するシーン名</summary>
    private string game = "Mode1Miss";
    /// <summary> ダメージを受けた回数 </summary>
    public int damageCount = 0;
    /// <summary> 敵を生成した回数 </summary>
    public int count = 0;
    /// <summary> 敵の生成数 </summary>
    public static int clone = 0;
    /// <summary> 生成数をレーンに割り当てられたか</summary>
    private bool[] used = new bool[5];
    /// <summary> 結果を反映したか </summary>
    private bool reflection = false;
    /// <summary> ゲーム開始判定</summary>
    public static bool gameStart = false;
    /// <summary> プレイ判定</summary>
    public static bool play = false;

    /// <summary> プレイヤー</summary>
    public GameObject cruise;
    /// <summary> 敵の生成するオブジェクト </summary>
    public GameObject enemy;
    /// <summary> 残り時間の表記</summary>
    public GameObject time;
    /// <summary> ゲームスタートまでのカウントダウン</summary>
    public GameObject countDown;
    /// <summary> ゲーム終了表記</summary>
    public GameObject End;
    /// <summary> クルーザーがゴールラインから戻ったときに発生するエフェクト</summary>
    public GameObject damageEfect;
    /// <summary> 生成したエフェクト </summary>
    public GameObject efect;
    /// <summary> 報酬が入ったオブジェクト </summary>
    public GameObject Mode1Button;

    // Start is called before the first frame update
    void Start()
    {
        // play is static, so it is cleared when the scene starts so a finished round does not
        // resume playing.
        play = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (gameStart)
        {
            // 3秒後に1ずつ減らし0になるまでカウントして0になったらゲームスタートする
            if (start < 3)
            {
                // cruiseCreate ensures only one cruiser is instantiated during the countdown.
                if(cruiseCreate == 0)
                {
                    Instantiate(cruise, new Vector2(0, 0), Quaternion.identity);
                    cruiseCreate++;
                }
                start += Time.deltaTime;
                // Shows 3, 2, 1: e.g. start = 0.5 gives (int)2.5 + 1 = 3, and start = 2.9 gives 0
                // + 1 = 1.
                countDown.GetComponent<Text>().text = string.Format("{0:D1}", (int)(3 - start) + 1);
            }
            else
            {
                // Pinning start at 5 marks the countdown as done; the end sequence below only runs
                // when start is above 4.
                start = 5;
                // カウントダウンを削除
                Destroy(countDown);

                // プレイ判断
                play = true;

                // 制限時間が 0 になったらゲームを終了する
                // 0.01フレームの壁を調整
                if (maxTime <= 0.01 && play == true)
                {
                    // Once under 0.01 seconds, play stops for every script reading the static flag
                    // and the time left is shown as 0.
                    play = false;// ゲーム終了判断

                    maxTime = 0;// 残り時間を0にする

                }

                else
                {
                    nowTime += Time.deltaTime;
                    // Example: gameTime 60, nowTime 20, lostTime 10 from two hits and damageCount
                    // 3 give 60 - (20 + 10 + 6) = 24 seconds left.
                    maxTime = (gameTime - (nowTime + lostTime + (damageCount * damageTime)));
                }

            }
            // The cast truncates, so 0.99 seconds left is shown as 00.
            time.GetComponent<Text>().text = string.Format("{0:D2}", (int)(maxTime));
        }

        if (play)
        {
            // 敵を画面外に生成
            EnemyCreate();
            cruise.SetActive(true);
            // safeTime counts the time since the last wave; EnemyCreate compares it with coolTime.
            safeTime += Time.deltaTime;
        }

        else
        {
            Destroy(efect);
            // Skips the judgement and the end sequence before the countdown has ever finished.
            if (start > 4)
            {
                // GameJudge guards itself with reflection, so calling it on every frame of the end
                // sequence applies the result only once.
                GameJudge();
                endTime += Time.deltaTime;
                if (endTime > 1.5)
                {
                    Load(game);
                    // These statics outlive the scene, so they are cleared here for the next
                    // round; play is cleared by the new scene's Start.
                    nowTime = 0;
                    start = 0;
                    lostTime = 0;
                    totalMove = 0;
                    gameStart = false;
                }
                // 終了表記を表示
                else
                {
                    End.SetActive(true);
                }
                
            }
        }

        // This runs whether or not play is set: each full second the cruiser spends at x <= -10
        // without a horizontal key held adds one to damageCount, costing damageTime (2) seconds,
        // and spawns an effect.
        if (!CruiserController.hold)
        {
            if (CruiserController.nowPosition.x <= -10)
            {
                countTime += Time.deltaTime;
                // (int)countTime becomes 1 once a second has built up, and the counter then
                // restarts from zero.
                if ((int)countTime == 1)
                {
                    Destroy(efect);
                    damageCount++;
                    countTime = 0;
                    Damage();
                }
            }
            else
            {
                countTime = 0;
            }
        }
        else
        {
            countTime = 0;
        }

        startTime += Time.deltaTime;

        // The effect is cleared whenever this timer passes one second, so each damage effect lasts
        // at most about a second.
        if ((int)startTime == 1)
        {
            startTime = 0;
            Destroy(efect);
        }
    }

    /// <summary>
    /// 敵を画面外に生成するメゾット
    /// </summary>
    void EnemyCreate()
    {
        // A wave needs the clone counter below MAXCLONE (4) and at least coolTime (0.3 s) since
        // the last wave; Enemy decrements clone when an enemy is destroyed.
        if (clone < MAXCLONE && coolTime <= safeTime)
        {
            // 同じレーンに敵を生成する数を変える
            for (int i = 0; i < level;i++)
            {
                // Lane picks a lane not yet used in this wave, so the enemies of one wave never
                // share a lane.
                Lane();
                // Enemies appear at x = 10, offset from the lane's y by a random amount from -0.3
                // to 0.7.
                Instantiate(enemy, new Vector3(10, highPosition + (Random.value - 0.3f), 0), Quaternion.identity);
            }
            
            // Clearing used lets the next wave pick from all five lanes again.
            for (int i = 0; i < 5; i++)
            {
                used[i] = false;
            }
            
            clone++;
            count++;
            // 生成数＊生成数＊2回生成したらレーンへの生成数を増やす
            if (count == (level * level) * 2 && level < 4)
            {
                // The level rises when count reaches 2, 8 and 18 waves (2 × level²), stopping at 4
                // enemies per wave.
                level++;
            }

            safeTime = 0;
        }
    }

    /// <summary>
    /// レーンをランダムで使われているか確認して使われていなかったら
    /// ｙの値を代入して敵を生成するy軸にランダムを加算
    /// </summary>
    private void Lane()
    {
        // Picks 0 to 4 (Random.value can be 1, giving 5 % 5 = 0) and retries by recursion until it
        // finds an unused lane, mapping lanes to y = -4, -2, 0, 2, 4; this needs a free lane to
        // exist, which holds because level never exceeds 4 of the 5 lanes.
        switch ((int)(Random.value * 5) % 5)
        {
            case 0:
                if (!used[0])
                {
                    highPosition = -4;
                    used[0] = true;
                }
                else
                {
                    Lane();
                }
                break;
            case 1:
                if (!used[1])
                {
                    highPosition = -2;
                    used[1] = true;
                }
                else
                {
                    Lane();
                }
                break;
            case 2:
                if (!used[2])
                {
                    highPosition = 0;
                    used[2] = true;
                }
                else
                {
                    Lane();
                }
                break;
            case 3:
                if (!used[3])
                {
                    highPosition = 2;
                    used[3] = true;
                }
                else
                {
                    Lane();
                }
                break;
            case 4:
                if (!used[4])
                {
                    highPosition = 4;
                    used[4] = true;
                }
                else
                {
                    Lane();
                }
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// ゲーム終了後呼ばれて移動距離からクリアしたかを判定して
    /// クリアしていればクリアのシーンを設定し、お金と魚の増減を反映する
    /// </summary>

    void GameJudge()
    {
        // reflection makes the week count and the reward apply once per round, though GameJudge is
        // called every frame of the end sequence.
        if (reflection == false)
        {
            GameManager.weekCount++;
            // totalMove grows by 2 per playing frame, so a single playing frame already gives 200
            // and passes this test.
            if (totalMove * 100 >= 5)
            {
                // game otherwise stays "Mode1Miss", the scene loaded at the end.
                game = "Mode1Clear";
                PlusMoney(Mode1Button);
                reflection = true;
            }
            else
            {
                LostMoney(Mode1Button);
                reflection = true;
            }
        }

    }

    /// <summary>
    /// お金の増減を格納
    /// クリアしていたら資金の増加分を加算
    /// </summary>
    /// <param name="modeButton">報酬が入ったスクリプトを含んでいるオブジェクトを入れる</param>

    void PlusMoney(GameObject modeButton)
    {
        CommandStatus cs = modeButton.GetComponent<CommandStatus>();
        GameManager.haveMoney += cs.plusMoney;
        // The fish gain is scaled by grewPower, which then grows by 10% per clear: changeFish 10
        // gives 10 fish on the first clear and (int)(10 × 1.1) = 11 on the second.
        GameManager.haveFish += (int)(cs.changeFish * GameManager.grewPower);
        GameManager.grewPower = GameManager.grewPower * 1.1f;
    }

    void LostMoney(GameObject modeButton)
    {
        CommandStatus cs = modeButton.GetComponent<CommandStatus>();
        // A miss takes away the same plusMoney the clear would give and still adds fish scaled by
        // grewPower, but leaves grewPower unchanged.
        GameManager.haveMoney -= cs.plusMoney;
        GameManager.haveFish += (int)(cs.changeFish * GameManager.grewPower);
    }

    public void Damage()
    {
        // Only one effect exists at a time; Update destroys it about once a second so a later
        // penalty can spawn a new one.
        if (efect == null)
        {
            efect = Instantiate(damageEfect, new Vector2(0, 0), Quaternion.identity);
        }
    }

    /// <summary>
    /// 引数の値を入れたシーンに遷移する
    /// </summary>
    /// <param name="sceneName">シーン名</param>
    public void Load(string sceneName)
    {
        SceneManager.LoadScene(sceneName);
    }
}
