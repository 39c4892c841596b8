using UnityEngine;
using UnityEngine.UI;

public class Mode2EnemyManager : MonoBehaviour
{
    public static int towerEnemyHp = 100;
    public GameObject HpText;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Clamped to zero so the HP text never shows a negative value; setting the result ends the
        // battle for every script.
        if (towerEnemyHp <= 0)
        {
            towerEnemyHp = 0;
            Game2Cotroller.GameJudge = "成功";
        }
        HpText.GetComponent<Text>().text = "HP：" + string.Format("{0:D2}", towerEnemyHp);
    }
}
