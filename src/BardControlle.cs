using UnityEngine;

public class BardControlle : MonoBehaviour
{
    private float createTime = 0;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        Escape();
    }

    void OnMouseUpAsButton()
    {
        // Clicking a bird raises hunger by 5.
        Mode3GameManager.bardEat++;
        Mode3GameManager.hungryPar += 5;
        DestroyBard();
    }

    void Escape()
    {
        // Birds leave after more than 2 seconds.
        if (createTime > 2)
        {
            DestroyBard();
        }
        createTime += Time.deltaTime;
    }

    /// <summary>
    /// 鳥を消す
    /// </summary>
    void DestroyBard()
    {
        Destroy(gameObject);
        // Both counters drop so the spawner can add creatures again.
        Mode3GameManager.nowBird--;
        Mode3GameManager.nowCreacher--;
    }
}
