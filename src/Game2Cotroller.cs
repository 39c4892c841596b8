/*
 * Drives the second mode's money display and end sequence, keyed on the static GameJudge string,
 * which Game2Player and Mode2EnemyManager set to "失敗" or "成功" and the spawners check for "途中".
 * While a result is set, FinishMove animates the result text and after three seconds shows the
 * finish button; Escape at any time, or Space after three seconds, loads the scene named by the
 * result. Reset restores the shared statics for a new match.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Game2Cotroller : MonoBehaviour
{
    public static string GameJudge = "途中";
    private float finishInterval = 0;

    public GameObject EnemyMoney;
    public GameObject PlayerMoney;
    public GameObject FinishText;
    public GameObject FinishButton;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        PlayerMoney.GetComponent<Text>().text = string.Format("{0:D2}", PlayerCharCreate.PlayerhaveMoney) + "円";
        if (GameJudge != "途中")
        {
            FinishText.GetComponent<Text>().text = GameJudge;
            FinishMove();
        }
        else
        {
            // Holds the end-animation timer at zero until a result appears, so the animation
            // always starts from its beginning.
            finishInterval = 0;
        }
    }

    /// <summary>
    /// 試合終了のムーブ
    /// </summary>
    void FinishMove()
    {
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            SceneManager.LoadScene(GameJudge);
        }
        // The text moves down 2 per frame until 0.4 s, up 1 per frame until 0.8 s, bounces by 0.2
        // until 1.0 s, then drops 1 per frame until 1.4 s; the moves are per frame, so the
        // distance depends on frame rate, and between 1.4 and 3.0 s it stays put.
        if (finishInterval < 0.4f)
        {
            FinishText.transform.position -= new Vector3(0, 2, 0);
        }
        else if (finishInterval >= 0.4f && finishInterval < 0.8f)
        {
            FinishText.transform.position += new Vector3(0, 1, 0);
        }
        else if (finishInterval >= 0.8f && finishInterval < 0.9f)
        {
            FinishText.transform.position += new Vector3(0, 0.2f, 0);
        }
        else if (finishInterval >= 0.9f && finishInterval < 1.0f)
        {
            FinishText.transform.position -= new Vector3(0, 0.2f, 0);
        }
        else if (finishInterval >= 1.0f && finishInterval < 1.4f)
        {
            FinishText.transform.position -= new Vector3(0, 1, 0);
        }
        else if (finishInterval >= 3.0f)
        {
            if (Input.GetKeyUp(KeyCode.Space))
            {
                SceneManager.LoadScene(GameJudge);
            }
            FinishButton.gameObject.SetActive(true);
        }

        finishInterval += Time.deltaTime;
    }

    public void Reset()
    {
        // Static values persist across scene loads, so they are set back here before a replay: 100
        // HP for the enemy tower and 50 for the player's tower.
        GameJudge = "途中";
        Mode2EnemyManager.towerEnemyHp = 100;
        PlayerCharCreate.PlayerhaveMoney = 0;
        EnemySpawn.haveMoney = 0;
        Game2Player.towerPlayerHp = 50;
    }
}
