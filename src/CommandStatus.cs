using UnityEngine;
using UnityEngine.UI;

public class CommandStatus : MonoBehaviour
{
    /// <summary>
    /// Amount added to money on a clear and subtracted on a miss in the boat run.
    /// </summary>
    public int plusMoney;
    /// <summary>
    /// Fish change, multiplied by the growth factor and added whether the run clears or misses.
    /// </summary>
    public int changeFish;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
    }

}
