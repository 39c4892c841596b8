using UnityEngine;
using UnityEngine.UI;

public class Game2Player : MonoBehaviour
{
    public static int towerPlayerHp = 50;
    public GameObject HpText;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // タワーのHPが0になったら敗北
        if (towerPlayerHp <= 0)
        {
            // Clamp keeps the display at 0; "失敗" is also the scene loaded after the finish.
            towerPlayerHp = 0;
            Game2Cotroller.GameJudge = "失敗";
        }
        HpText.GetComponent<Text>().text = "HP：" + string.Format("{0:D2}", towerPlayerHp);
    }
}
