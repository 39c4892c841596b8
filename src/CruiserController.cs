/*
 * Moves the player's cruiser in the first mode from keyboard input and pulls it left each frame
 * unless a horizontal key is held. Its position lives in the static nowPosition, which Move
 * changes and Update copies onto the transform, and which Icon and Mode1GameManager read along
 * with the static hold and icon flags. Each collision sets Mode1GameManager.lostTime to five
 * seconds per hit so far and spawns a single damage effect, which Update destroys as its
 * one-second timer passes. Once play is off and Mode1GameManager.start is past 60, the cruiser and
 * its effect are destroyed.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class CruiserController : MonoBehaviour
{
    //　クルーザーの速度
    private float move = 0.02f;
    // クルーザーの戻る力
    private float damageOut = 0.02f;

    private Vector3 firstPosition = new Vector3(0, 0, 0);

    public float startTime = 0;

    private int miss = 0;

    public bool destroy = false;//判定

    //　クルーザーが静止できているか
    public static bool hold = false;

    //　クルーザーのマーカーがクルーザーの近くにあるか
    public static bool icon = false;

    //　現在のクルーザーの位置を取得
    public static Vector3 nowPosition;

    //　敵
    public GameObject enemy;

    // 衝突エフェクト
    public GameObject damageEfect;

    // 衝突エフェクト
    public GameObject efect;

    // マーカー
    public GameObject CruiseIcon;

    // Start is called before the first frame update
    void Start()
    {
        // hold is static and outlives the scene, so it is cleared here so that a value left from
        // an earlier round does not stop the leftward drift.
        hold = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (Mode1GameManager.play)
        {
            // The transform is set from the static position before moving, so the cruiser is drawn
            // where Move left it on the last frame.
            transform.position = nowPosition;
            Move();
        }
        else if (destroy == false && Mode1GameManager.start > 60)
        {
            // destroy stops this branch from running again on the frames before the object is
            // actually gone.
            Destroy(gameObject);
            Destroy(efect);
            destroy = true;
            miss = 0;
        }

        startTime += Time.deltaTime;

        // (int)startTime equals 1 while the timer is between 1 and 2 seconds, so the effect is
        // cleared about once a second whether or not one exists.
        if ((int)startTime == 1)
        {
            startTime = 0;
            Destroy(efect);
        }
    

}

    private void OnCollisionEnter2D(Collision2D collision)
    {
        miss++;
        // lostTime is assigned, not added to: with miss counting the hits so far, the third hit
        // makes it 15 seconds, which Mode1GameManager subtracts from the time left.
        Mode1GameManager.lostTime = miss*5;
        Damage();
    }

    /// <summary>
    /// 敵にあたったときのエフェクト
    /// </summary>
    public void Damage()
    {
        // Only one effect exists at a time; further hits while it is still alive spawn nothing.
        if(efect == null)
        {
            efect = Instantiate(damageEfect, new Vector2(0, 0), Quaternion.identity);
        }
    }

    /// <summary>
    /// 移動関数
    /// </summary>
    void Move()
    {
        // Distance grows by 2 (0.02 × 100) on every playing frame, whatever keys are held.
        Mode1GameManager.totalMove += move * 100;

        // 上に移動
        if (Input.GetKey(KeyCode.W) || Input.GetKey(KeyCode.UpArrow))
        {
            if(nowPosition.y < 5)
            {
                nowPosition.y += move;
                transform.position = nowPosition;
            }

            // Holding up or down cuts the leftward drift from 0.02 to 0.005 per frame; releasing
            // the key restores 0.02.
            damageOut = 0.005f;
        }
        if (Input.GetKeyUp(KeyCode.W) || Input.GetKeyUp(KeyCode.UpArrow))
        {
            damageOut = 0.02f;
        }

        // 下に移動
        if (Input.GetKey(KeyCode.S) || Input.GetKey(KeyCode.DownArrow))
        {
            if(nowPosition.y > -5)
            {
                nowPosition.y -= move;
                transform.position = nowPosition;
            }
            damageOut = 0.005f;
        }
        if (Input.GetKeyUp(KeyCode.S) || Input.GetKeyUp(KeyCode.DownArrow))
        {
            damageOut = 0.02f;
        }

        // 右に移動
        if (Input.GetKey(KeyCode.D) || Input.GetKey(KeyCode.RightArrow))
        {
            if(nowPosition.x < 10){
                nowPosition.x += move;
                transform.position = nowPosition;
            }
            // A held horizontal key sets hold, which stops the drift below and the out-of-bounds
            // damage timer in Mode1GameManager.
            hold = true;
        }
        if(Input.GetKeyUp(KeyCode.D) || Input.GetKeyUp(KeyCode.RightArrow))
        {
            hold = false;
        }

        // 左に移動
        if (Input.GetKey(KeyCode.A) || Input.GetKey(KeyCode.LeftArrow))
        {
            if(nowPosition.x > -10)
            {
                nowPosition.x -= move;
                transform.position = nowPosition;
            }
            hold = true;
        }
        if (Input.GetKeyUp(KeyCode.A) || Input.GetKeyUp(KeyCode.LeftArrow))
        {
            hold = false;
        }

        // With no horizontal key held, the cruiser drifts left by damageOut each frame for as long
        // as x is at least -30.
        if (nowPosition.x >= -30 && !hold)
        {
            nowPosition.x -= damageOut;
        }

        // クルーザーが戻りすぎたらアイコンを生成
        if(nowPosition.x < -11 && !icon)
        {
            // The marker is placed at x = -9 at the cruiser's height; Icon removes it and clears
            // icon once the cruiser's x is back above -10.
            Instantiate(CruiseIcon, new Vector2(-9, nowPosition.y), Quaternion.identity);
            icon = true;
        }

    }
}
