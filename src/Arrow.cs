/*
 * Spawns and fires an arrow with a drag-and-release gesture, checking input every physics step. A
 * press while idle and not reloading places a copy of ArrowObject at the "Bow" object's position
 * and sets aimState to 1. While the button stays down, the arrow turns to face the pointer and
 * Fast grows. On release, the arrow flies opposite to the drag, and the Reload coroutine later
 * clears reloading so a new arrow can be spawned.
 */
using UnityEngine;
using UnityEngine.SceneManagement; // シーン遷移に使用 シーン使うたびに追加、最上部に変えてもおｋ
using System.Collections;
using System.Collections.Generic;

public class Arrow : MonoBehaviour
{
    public GameObject ArrowObject;   //arrow を呼び出す
    public float Speed = 10f;    // 矢の速度 の変数

    private Vector3 StartVector3 = new Vector3(0f, 0f, 0f);   //タッチした座標を取得
    private Vector3 StartPos = new Vector3(0f, 0f, 0f);
    private Vector3 TempVector3 = new Vector3(0f, 0f, 0f);
    private Vector3 MousePos = new Vector3(0f, 0f, 0f);
    private Vector3 EndVector3 = new Vector3(0f, 0f, 0f);
    private Vector3 EndPos = new Vector3(0f, 0f, 0f);

    private Rigidbody2D Rigidbody;  //arrow をアタッチしたオブジェクトに RigidBody 2D を与え
    private GameObject ArrowClone;

    private Vector2 VelocityVector;  // 撃っている方向
    /// <summary>
    /// Reset to Speed at each spawn, then raised by 0.2 on every held step, including the spawn
    /// step; e.g. Speed 10 held for 50 steps gives 20 at release.
    /// </summary>
    private float Fast;  // speed

    /// <summary>
    /// aimState is 0 when idle, 1 just after spawn and 2 while dragging. reloading stays 1 from spawn
    /// until 1 s after release and blocks a new arrow.
    /// </summary>
    private int aimState;
    private int reloading;

    void FixedUpdate()
    {
        if (Input.GetMouseButton(0) && aimState == 0 && reloading == 0)
        {
            StartPos = Input.mousePosition;
            StartVector3 = Camera.main.ScreenToWorldPoint(StartPos);
            // Replaces the touch's world point, so the arrow spawns at the scene object named
            // "Bow", and aiming is measured from there.
            StartVector3 = GameObject.Find("Bow").transform.position;
            StartVector3.z = 0;

            //タッチしたら矢を発射
            ArrowClone = Instantiate
                (ArrowObject, StartVector3,
                 Quaternion.identity);  //矢を複製（プレハブ化した矢した矢）
                                        // 引き数（クローンを作るオブジェクト、発射する座標（ScreenをWorld）、矢の角度）

            Rigidbody = ArrowClone.GetComponent<Rigidbody2D>();   //矢の組み込み
            Fast = Speed;  //矢を飛ばす速度
            StartCoroutine(ArrowDelete(ArrowClone, 10));
            aimState = 1;
            reloading = 1;
        }


        // This also runs on the spawn step, because aimState has just become 1.
        if (Input.GetMouseButton(0) && aimState >= 1)
        {
            MousePos = Input.mousePosition;
            TempVector3 = Camera.main.ScreenToWorldPoint(MousePos);
            TempVector3.z = 0;

            float dx = StartVector3.x - TempVector3.x;  //開始地点から現在地を引く(相対距離座標)
            float dy = StartVector3.y - TempVector3.y;
            // Atan2(-dy, -dx) is the angle from the bow toward the pointer; a pointer straight
            // below gives -90, and adding 90 makes it 0.
            float rotateZ = Mathf.Atan2(-dy, -dx) * Mathf.Rad2Deg;  //矢をどっちに向けるか
                                                                    //マウスが移動した距離を角度に

            Quaternion qua = Quaternion.Euler(new Vector3(0, 0, rotateZ + 90));  //オイラー角を変数にしていることになる
                                                                                //回転量をクォータニオンに代入
                                                                                //今回は「（改めて見てた方向）＋前向きに90度」を引数にしている

            ArrowClone.transform.rotation = qua;     //矢の角度をマウス座標から計算する
            // Moves the arrow 0.001 units toward the pointer on each held step.
            ArrowClone.transform.position -= (StartVector3 - TempVector3).normalized * 0.001f;

            Fast += 0.2f;   //矢を放つ速度を変動させている
            // Every held step queues another hide 10 s later.
            StartCoroutine(ArrowDelete(ArrowClone, 10));
            aimState = 2;     // タッチして移動させてることを表示
        }

        if (!Input.GetMouseButton(0) && aimState == 2)
        {
            EndPos = Input.mousePosition;
            EndVector3 = Camera.main.ScreenToWorldPoint(EndPos);

            // Pointing from the release point back through the bow, the shot goes opposite the
            // drag; only x and y are used, so EndVector3.z is ignored.
            VelocityVector = new Vector2(StartVector3.x - EndVector3.x, StartVector3.y - EndVector3.y);
            VelocityVector = VelocityVector.normalized;


            Rigidbody.velocity = VelocityVector * Fast;   //リジット・ボディの速度 ベクトル正規化　と speedの量を掛け算
            StartCoroutine(ArrowDelete(ArrowClone, 3));

            aimState = 0;
            StartCoroutine("Reload");
        }
    }

    private IEnumerator ArrowDelete(GameObject Arrow, float T)
    {
        yield return new WaitForSeconds(T);
        // The arrow is deactivated, not destroyed.
        Arrow.SetActive(false);
    }

    private IEnumerator Reload()
    {
        yield return new WaitForSeconds(1f);
        reloading = 0;
    }

}
