using UnityEngine;

public class Start5 : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Space))
        {
            // Space starts the countdown; the prompt hides so it fires once.
            Mode1GameManager.gameStart = true;
            gameObject.SetActive(false);
        }
    }
}
