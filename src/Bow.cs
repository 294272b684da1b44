using UnityEngine;

public class Bow : MonoBehaviour
{
    private Vector3 StartVector3 = new Vector3(0f, 0f, 0f);   //タッチした座標を取得
    private Vector3 StartPos = new Vector3(0f, 0f, 0f);
    private Vector3 TempVector3 = new Vector3(0f, 0f, 0f);
    private Vector3 MousePos = new Vector3(0f, 0f, 0f);
    private bool Held;   // whether the finger was down at the last step

    void FixedUpdate()
    {
        // The first step with the finger down, as the press's own frame may have no step.
        if (Input.GetMouseButton(0) && !Held)
        {
            StartPos = Input.mousePosition;
            StartVector3 = Camera.main.ScreenToWorldPoint(StartPos);
            StartVector3.z = 0;

            // The bow moves only on the press step; the rotation below runs every step.
            transform.position = StartVector3;
        }
        Held = Input.GetMouseButton(0);


        if (Input.GetMouseButton(0))
        {
            MousePos = Input.mousePosition;
            TempVector3 = Camera.main.ScreenToWorldPoint(MousePos);
        }

        // TempVector3 keeps the last drag point, so the angle holds after release. Before any
        // press both points are zero and the bow sits at 90.
        float dx = StartVector3.x - TempVector3.x;  //開始地点から現在地を引く(相対距離座標)
        float dy = StartVector3.y - TempVector3.y;
        float rotateZ = Mathf.Atan2(-dy, -dx) * Mathf.Rad2Deg;  //矢をどっちに向けるか
                                                                //マウスが移動した距離を角度に

        Quaternion qua = Quaternion.Euler(new Vector3(0, 0, rotateZ + 90));  //オイラー角を変数にしていることになる
                                                                            //回転量をクォータニオンに代入
                                                                            //今回は「（改めて見てた方向）＋前向きに90度」を引数にしている

        transform.rotation = qua;     //弓の角度をマウス座標から計算する
    }
}
