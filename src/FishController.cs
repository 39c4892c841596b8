/*
 * Handles one clickable fish in the third mode: releasing the mouse on it lowers
 * Mode3GameManager.hungryPar, counts the catch and destroys it, and otherwise it removes itself
 * once its lifetime, set by fishSeed, has passed. Each removal decrements
 * Mode3GameManager.nowCreacher.
 */
using UnityEngine;

public class FishController : MonoBehaviour
{
    public static int Position = -1;

    public int fishSeed;
    private int hungry;
    private float createTime = 0;
    private float destroyTime = 0;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if(!Mode3GameManager.play)
        {
            DestroyFish();
        }
        Escape();
        // Seed 0 gives 3 hunger and 2 seconds, seed 1 gives 5 hunger and 1 second; any other seed
        // leaves both at 0, so a click changes nothing and the fish goes on its second frame.
        switch (fishSeed)
        {
            case 0:
                hungry = 3;
                destroyTime = 2;
                break;
            case 1:
                hungry = 5;
                destroyTime = 1;
                break;
        }
        
    }

    void OnMouseUp()
    {
        Mode3GameManager.hungryPar -= hungry;
        // Hunger is clamped at 0, so eating with 2 left and hungry 3 gives 0, not -1.
        if (Mode3GameManager.hungryPar < 0)
        {
            Mode3GameManager.hungryPar = 0;
        }
        Mode3GameManager.fishEat++;
        Mode3GameManager.up = false;
        DestroyFish();
    }

    void Escape()
    {
        if (createTime > destroyTime)
        {
            DestroyFish();
        }
        createTime += Time.deltaTime;
    }

    /// <summary>
    /// 魚を消す
    /// </summary>
    void DestroyFish()
    {
        Destroy(gameObject);
        Mode3GameManager.nowCreacher--;
    }
}
