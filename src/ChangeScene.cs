using UnityEngine;
using UnityEngine.SceneManagement;


public class ChangeScene : MonoBehaviour
{
    // 次のシーン名
    public string sceneName;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
    }

    public void Load()
    {
        // Loads whatever name is set in the inspector; the scene must be in the build settings or
        // loading fails at runtime.
        SceneManager.LoadScene(sceneName);
    }

}
