/*
 * Holds the run's shared fish, money and week counters that the modes change, shows them on
 * screen, and ends the run. Each frame, once six weeks have passed, it loads "Clear" if both
 * targets are met and "End" if not, and it loads "End" whenever fish run out. Purpse and Hidden
 * show or hide a given object.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameManager : MonoBehaviour
{
    /// <summary>
    /// These statics carry the run's state across scenes, starting at 100 fish and 1000 money with
    /// no weeks used.
    /// </summary>
    public static int haveFish = 100;
    public static int haveMoney = 1000;
    public static int weekCount = 0;
    public static float grewPower = 1;
    public int clearFish;
    public int clearMoney;
    const int maxWeek = 6;
    private bool totalGameClear;
    public GameObject MoneyObject;
    public GameObject FishObject;
    public GameObject WeeksObject;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        FishObject.GetComponent<Text>().text = string.Format("{0:D2}", haveFish) + "匹";
        MoneyObject.GetComponent<Text>().text = string.Format("{0:D3}", haveMoney) + "万円";
        // Shows weeks left, e.g. 6 - 2 = 4 after two rounds.
        WeeksObject.GetComponent<Text>().text = string.Format("{0:D1}", maxWeek - weekCount) + "週";
        if (maxWeek - weekCount <= 0)
        {
            // Both targets are set per scene in clearFish and clearMoney and are compared with >=,
            // so meeting a target exactly counts.
            if (haveFish >= clearFish && haveMoney >= clearMoney)
            {
                SceneManager.LoadScene("Clear");
            }
            else
            {
                SceneManager.LoadScene("End");
            }
        }
        // Running out of fish ends the run regardless of how many weeks remain.
        if (haveFish <= 0)
        {
            SceneManager.LoadScene("End");
        }
    }

    public void Purpse(GameObject other)
    {
        other.gameObject.SetActive(true);
    }

    public void Hidden(GameObject other)
    {
        other.gameObject.SetActive(false);
    }
}
