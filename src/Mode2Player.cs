/*
 * Controls one of the player's heroes in the second mode: it walks left with a two-frame animation
 * until it collides with an enemy or the enemy tower, then loops an attack that hits once per
 * cycle. touch chooses between walking and attacking, touchObject records contact with an enemy
 * (index 0) and the enemy tower (index 1), and me holds the enemy being hit. Damage goes to
 * Mode2Enemy.enemyHp and Mode2EnemyManager.towerEnemyHp, Mode2Enemy lowers heroHp in return, and
 * at zero heroHp the hero is destroyed.
 */
using UnityEngine;

public class Mode2Player : MonoBehaviour
{
    /// <summary>
    /// Three ascending times in seconds: the wind-up frame starts at attackMove[0], the strike
    /// window runs from attackMove[1] to attackMove[2], and attackMove[2] restarts the cycle.
    /// </summary>
    public float[] attackMove = new float[3];
    /// <summary>
    /// Two ascending times: the second walk frame shows from WalkMove[0] until WalkMove[1], when
    /// the cycle restarts.
    /// </summary>
    public float[] WalkMove = new float[2];

    /// <summary>
    /// EnemyImage holds the hero's three attack frames, indexed 0 to 2.
    /// </summary>
    public Sprite[] EnemyImage = new Sprite[3];
    public Sprite[] WalkImage = new Sprite[2];

    public int heroPower;
    public int heroHp;
    /// <summary>
    /// PlayerCharCreate reads heroCost from the prefab to price a purchase.
    /// </summary>
    public int heroCost;
    public float heroSpeed;
    private float attackInterval = 0f;
    private float walkInterval = 0;
    
    public bool touch = false;
    /// <summary>
    /// attacked makes the hit land once per cycle, although the strike window spans several frames.
    /// </summary>
    private bool attacked = false;

    private bool[] touchObject = new bool[2] { false, false };
    private GameObject other;

    private BoxCollider2D cc;
    private Mode2Enemy me;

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
            Walk();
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
        pos.x -= heroSpeed * Time.deltaTime;
        transform.position = pos;
    }
    /// <summary>
    /// 歩行
    /// </summary>
    void Walk()
    {
        int imageNo = 0;
        // Example with WalkMove {0.2, 0.4}: frame 0 shows up to 0.2 s, frame 1 until 0.4 s, then
        // the timer resets and frame 0 shows again.
        if (walkInterval >= WalkMove[0] && walkInterval < WalkMove[1])
        {
            imageNo = 1;
        }
        else if (walkInterval >= WalkMove[1])
        {
            walkInterval = 0;
        }
        gameObject.GetComponent<SpriteRenderer>().sprite = WalkImage[imageNo];
        walkInterval += Time.deltaTime;
    }

    /// <summary>
    /// 攻撃
    /// </summary>
    void Attack()
    {
        // Frame 2 shows before attackMove[0], frame 1 until attackMove[1], and frame 0 through the
        // strike window, where damage lands on its first frame only; reaching attackMove[2] resets
        // the timer and re-arms the hit.
        int imageNo = 2;
        if (attackInterval >= attackMove[2])
        {
            attackInterval = 0;
            imageNo = 0;
            attacked = false;
        }
        else
        {
            if (attackInterval >= attackMove[1] && attackInterval < attackMove[2])
            {
                if (Game2Cotroller.GameJudge == "途中")
                {
                    if (!attacked)
                    {
                        if (touchObject[0])
                        {
                            me.enemyHp -= heroPower;
                        }
                        if (touchObject[1])
                        {
                            Mode2EnemyManager.towerEnemyHp -= heroPower;
                        }
                    }
                }
                attacked = true;
                imageNo = 0;
            }
            else if (attackInterval >= attackMove[0] && attackInterval < attackMove[1])
            {
                imageNo = 1;
            }
            else if (attackInterval < attackMove[0])
            {
                imageNo = 2;
            }
        }
        gameObject.GetComponent<SpriteRenderer>().sprite = EnemyImage[imageNo];
        attackInterval += Time.deltaTime;

        // Once the enemy being hit dies, the hero keeps attacking only if it still touches the
        // enemy tower.
        if (me != null)
        {
            if (me.enemyHp <= 0)
            {
                touchObject[0] = false;
                touch = touchObject[1];
                me = null;
            }
        }
        else
        {
            // With no enemy tracked, attacking continues only while tower contact is recorded.
            if (touchObject[1] == true)
            {
                touchObject[0] = false;
                touch = true;
            }
            else
            {
                touch = false;
            }
        }
    }

    void OnCollisionEnter2D(Collision2D collider)
    {
        if (collider.gameObject.CompareTag("Enemy"))
        {
            touch = true;
            touchObject[0] = true;
            me = collider.gameObject.GetComponent<Mode2Enemy>();
        }
        if (collider.gameObject.CompareTag("EnemyTower"))
        {
            touch = true;
            touchObject[1] = true;
        }

        // Colliding with anything else while walking restarts the attack timer, so the next attack
        // cycle begins from its first frame.
        if (!touch)
        {
            attackInterval = 0;
        }
    }

    void OnCollisionStay2D(Collision2D collision)
    {
        if (collision.gameObject.CompareTag("EnemyTower"))
        {
            // Tower contact is set again on every step the hero stays against the enemy tower.
            touchObject[1] = true;
        }
    }

    /// <summary>
    /// オブジェクトから抜けたら 
    /// </summary>
    /// <param name="collision"></param>
    void OnCollisionExit2D(Collision2D collision)
    {
        if (collision.gameObject.CompareTag("EnemyTower"))
        {
            // Leaving the tower returns the hero to walking unless an enemy is still in contact.
            touch = touchObject[0];
            touchObject[1] = false;
        }
    }

    /// <summary>
    /// HPが０になったらDestroy
    /// </summary>
    void DestroyObject()
    {
        if (heroHp <= 0)
        {
            Destroy(gameObject);
        }
    }
}
