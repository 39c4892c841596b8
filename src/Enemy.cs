using UnityEngine;

public class Enemy : MonoBehaviour
{
    private float randSpeed;
    public static Vector3 enemyPosition;

    //　敵
    public GameObject enemyObject;

    // Start is called before the first frame update
    void Start()
    {
        enemyPosition = gameObject.transform.position;
        // Per-enemy extra speed; negative values make it slower than the base 0.02.
        randSpeed = Random.Range(-0.002f, 0.005f);
    }

    // Update is called once per frame
    void Update()
    {
        EnemyMove();
    }

    /// <summary>
    /// 敵の移動
    /// </summary>
    public void EnemyMove()
    {
        if (transform.position.x >= -10)
        {
            enemyPosition = transform.position;
            // Moves per frame, so speed follows the frame rate.
            transform.Translate(-0.02f - randSpeed, 0, 0);
        }
        else
        {
            EnemyDestroy();
        }
    }

    /// <summary>
    /// 敵とあたり判定
    /// </summary>
    /// <param name="collision">あたった対象が入ってる</param>
    private void OnCollisionEnter2D(Collision2D collision)
    {
        EnemyDestroy();
    }

    /// <summary>
    /// 敵を消す
    /// </summary>
    private void EnemyDestroy()
    {
        Destroy(gameObject);
        // Frees a slot so Mode1GameManager can spawn another wave.
        Mode1GameManager.clone--;
    }
}
