using UnityEngine;

public class Icon : MonoBehaviour
{
    Vector2 iconPosition;

    // Start is called before the first frame update
    void Start()
    {
        iconPosition = gameObject.transform.position;
    }

    // Update is called once per frame
    void Update()
    {
        // アイコンポジションのｙ軸にクルーザーのｙ軸の値を代入して移動
        iconPosition.y = CruiserController.nowPosition.y;
        transform.position = iconPosition;

        // クルーザーがマーカーの位置まで移動したらマーカーを削除
        if(CruiserController.nowPosition.x > -10)
        {
            Destroy(gameObject);
            CruiserController.icon = false;
        }
    }
}
