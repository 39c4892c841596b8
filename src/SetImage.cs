using UnityEngine;

/// <summary>
/// Shows or hides one assigned object, for example from UI events.
/// </summary>
public class SetImage : MonoBehaviour
{
    public GameObject ImageObject;

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void Display()
    {
        // ImageObject must be assigned in the Inspector.
        ImageObject.SetActive(true);
    }

    public void Hidden()
    {
        ImageObject.SetActive(false);
    }
}
