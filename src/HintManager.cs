using UnityEngine;
using UnityEngine.UI;


public class HintManager : MonoBehaviour
{
    public string[] message;
    public GameObject HintText;
    public GameObject[] HintIcon;


    // Start is called before the first frame update
    void Start()
    {
        // Gives 0 or 1 with equal odds, hiding one of two icons.
        int no = (int)(Random.value + 0.5);
        HintIcon[no].SetActive(false);
        ClickMessage();
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void ClickMessage()
    {
        // Gives 0 to 4, so message needs at least five entries.
        int no = (int)(Random.value * 5) % 5;

        HintText.GetComponent<Text>().text = message[no];

    }
}
