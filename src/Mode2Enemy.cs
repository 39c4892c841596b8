/*
 * Controls one opposing unit in the second mode: it walks right until it collides with a hero or
 * the player's tower, then loops an attack animation and hits whatever it touches. touch chooses
 * between walking and attacking, and touchObject records contact with a hero (index 0) and the
 * tower (index 1), with mp holding the hero being hit. When its enemyHp, lowered by Mode2Player,
 * reaches zero, it is destroyed and its enemyGift is added to the player's money.
 */
using UnityEngine;

public class Mode2Enemy : MonoBehaviour
{
    public Sprite[] EnemyImage = new Sprite[3];
    /// <summary>
    /// Three ascending times in seconds: attackMove[0] and attackMove[1] start the two wind-up
    /// frames, and attackMove[2] is when the hit lands and the cycle restarts.
    /// </summary>
    public float[] attackMove = new float[3];
    public int enemyPower;
    public int enemyHp;
    /// <summary>
    /// EnemySpawn reads enemyCost from the prefab to price a spawn.
    /// </summary>
    public int enemyCost;
    public int enemyGift;
    public float enemySpeed;
    private float attackInterval = 0f;
    private bool touch = false;
    private bool[] touchObject = new bool[2] { false, false };

    private BoxCollider2D cc;
    private Mode2Player mp;

    // Start is called before the first frame update
    void Start()
    {
        cc = GetComponent<BoxCollider2D>();
    }

    // Update is called once per frame
    void Update()
    {
        if (!touch)
        {
            Move();
        }
        else
        {
            Attack();
        }
        DestroyObject();
    }

    /// <summary>
    /// 移動
    /// </summary>
    void Move()
    {
        Vector3 pos = transform.position;
        // The unit walks right at a fixed 6 units per second.
        pos.x += 6 * Time.deltaTime;
        transform.position = pos;
    }

    /// <summary>
    /// 攻撃
    /// </summary>
    void Attack()
    {
        int imageNo = 0;
        // Example with attackMove {0.2, 0.4, 0.6}: frame 1 shows from 0.2 s, frame 2 from 0.4 s,
        // and at 0.6 s the touched hero and tower each lose enemyPower, but only while the match
        // is undecided.
        if (attackInterval >= attackMove[2])
        {
            if (Game2Cotroller.GameJudge == "途中")
            {
                if (touchObject[0])
                {
                    mp.heroHp -= enemyPower;
                }
                if (touchObject[1])
                {
                    Game2Player.towerPlayerHp -= enemyPower;
                }
            }
            attackInterval = 0;
        }
        else
        {
            if (attackInterval >= attackMove[1] && attackInterval < attackMove[2])
            {
                imageNo = 2;
            }
            else if (attackInterval >= attackMove[0] && attackInterval < attackMove[1])
            {
                imageNo = 1;
            }
        }
        // imageNo is 1 then 2 during the wind-up windows and 0 otherwise, so EnemyImage needs
        // three entries.
        gameObject.GetComponent<SpriteRenderer>().sprite = EnemyImage[imageNo];
        attackInterval += Time.deltaTime;

        if (mp != null)
        {
            // When the hero dies, the enemy resumes walking unless still touching the tower.
            if (mp.heroHp <= 0)
            {
                mp = null;
                touch = touchObject[1];
                touchObject[0] = false;
            }
        }
    }

    /// <summary>
    /// オブジェクトにあたったら
    /// </summary>
    /// <param name="collision"></param>
    void OnCollisionEnter2D(Collision2D collision)
    {
        // Any new contact restarts the attack timer, so the first hit lands attackMove[2] seconds
        // after it.
        attackInterval = 0;
        if (collision.gameObject.CompareTag("Hero"))
        {
            touch = true;
            touchObject[0] = true;
            // Only the most recently touched hero is kept in mp, so only that hero takes damage.
            mp = collision.gameObject.GetComponent<Mode2Player>();
        }
        if (collision.gameObject.CompareTag("HeroTower"))
        {
            touch = true;
            touchObject[1] = true;
        }
    }
    /// <summary>
    /// オブジェクトから抜けたら 
    /// </summary>
    /// <param name="collision"></param>
    void OnCollisionExit2D(Collision2D collision)
    {
        if (collision.gameObject.CompareTag("HeroTower"))
        {
            // Leaving the tower returns the unit to walking only if a hero is still not in
            // contact.
            touch = touchObject[0];
            touchObject[1] = false;
        }
    }

    /// <summary>
    /// HPが０になったらDestroy
    /// </summary>
    void DestroyObject()
    {
        if (enemyHp <= 0)
        {
            Destroy(gameObject);
            // Destroy takes effect at the end of the frame, so the gift is paid here once and the
            // object is gone before the next check.
            PlayerCharCreate.PlayerhaveMoney += enemyGift;
        }
    }
}
