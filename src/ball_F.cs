/*
 * Drives one spawned target from spawn to removal. Start aims it with LookAt according to
 * Option_Manager.TargetType. A Flow target then gets a single push, and a Fix target is shrunk to
 * zero and made kinematic so it inflates in place. FixedUpdate grows Fix targets over one second.
 * When a target leaves a level-specific box, FixedUpdate destroys it and updates the counters
 * shared with Manager, Create_Target and text_killnum. OnDestroy reports fixed targets to the
 * Create_Target found in Start.
 */
using UnityEngine;

public class ball_F : MonoBehaviour
{
    /// <summary>
    /// ball is the object that is aimed, pushed, bounds-checked and given colliders. Scaling,
    /// kinematic mode and destruction apply to this script's own object, and the push uses this
    /// object's forward.
    /// </summary>
    public GameObject ball;

    private float moveX_rand;
    private float moveY_rand;
    private int rand;
    private Vector3 rotation_object;
    private Vector3 origin_rotation;
    private AudioSource AppearanceSE;
    /// <summary>
    /// Twice Create_Target.Size. Only its x component is read, as a margin on every side of the
    /// visible range.
    /// </summary>
    private Vector3 t_Size;
    private Vector3 originScale_vec3;
    private bool inflateAnim_bool;
    /// <summary>
    /// OnDestroy passes this number to Create_Target.DestroyCreateObject for fixed targets in
    /// appearance mode 0.
    /// </summary>
    public int createNum;
    /// <summary>
    /// Accumulated inflation time. InflateAnim stops growing the target once this reaches 1 second.
    /// </summary>
    private float inflateTime_flo;
    private float frameTime_flo;
    private Create_Target create_Target;
    private float time_count;

    void Start()
    {
        // The object at this scene path must exist and carry Create_Target. Otherwise this line
        // throws and the rest of Start never runs.
        create_Target = GameObject.Find("ShooterObj/CameraOwner/Main Camera").GetComponent<Create_Target>();

        // 元のサイズを保存
        originScale_vec3 = transform.localScale;

        inflateAnim_bool = false;
        inflateTime_flo = 0;
        frameTime_flo = Time.deltaTime / 1.0f * originScale_vec3.x;

        //移動先指定変数にランダムを代入
        moveX_rand = 0;
        // The float overload of Random.Range includes both ends, so the aim height is 2 to 5.
        moveY_rand = Random.Range(2f, 5f);

        // 標的の種類
        if (Option_Manager.TargetType == 0)
        {
            // 難易度イージー
            if (Manager.Game_level == "Easy")
            {
                // AddForceで移動Z方向に移動
                ball.transform.LookAt(new Vector3(moveX_rand, moveY_rand, 5.46f));

                if (Option_Manager.TargetMove_str == "Flow")
                {
                    // This is a single Force-mode push, so the next physics step turns it into a
                    // velocity change of 120 × fixed step ÷ mass. For example, 0.02 s and mass 1
                    // give 2.4 units/s, after which this script adds nothing.
                    ball.GetComponent<Rigidbody>().AddForce(transform.forward * 120);
                }
                else if (Option_Manager.TargetMove_str == "Fix")
                {
                    // 風船を膨らませる(0にする)
                    transform.localScale = Vector3.zero;
                    // Starts from zero scale, and the flag makes FixedUpdate grow the target back
                    // to originScale_vec3.
                    inflateAnim_bool = true;
                    
                }
                
            }
            else
            {
                // 乱数で0~1まで発生させる
                rand = Random.Range(0, 2);
                // The int overload excludes the upper bound, so rand is 0 or 1, and both branches
                // aim and launch alike.
                if (rand == 0)
                {
                    // AddForceで移動Z方向に移動
                    ball.transform.LookAt(new Vector3(moveX_rand, moveY_rand, 5.46f));

                    if (Option_Manager.TargetMove_str == "Flow")
                    {
                        ball.GetComponent<Rigidbody>().AddForce(transform.forward * 120);
                    }
                    else if (Option_Manager.TargetMove_str == "Fix")
                    {
                        // 風船を膨らませる(0にする)
                        transform.localScale = Vector3.zero;
                        inflateAnim_bool = true;
                        
                    }
                }
                else
                {
                    // AddForceで移動
                    ball.transform.LookAt(new Vector3(moveX_rand, moveY_rand, 5.46f));

                    if (Option_Manager.TargetMove_str == "Flow")
                    {
                        ball.GetComponent<Rigidbody>().AddForce(transform.forward * 120);
                    }
                    else if (Option_Manager.TargetMove_str == "Fix")
                    {
                        // 風船を膨らませる(0にする)
                        transform.localScale = Vector3.zero;
                        inflateAnim_bool = true;
                        
                    }
                }
            }
        }
        else if (Option_Manager.TargetType == 1)
        {
            // AddForceで移動Z方向に移動
            ball.transform.LookAt(new Vector3(0f, moveY_rand, transform.position.z));

            if (Option_Manager.TargetMove_str == "Flow")
            {
                ball.GetComponent<Rigidbody>().AddForce(transform.forward * 120);
            }
            else if (Option_Manager.TargetMove_str == "Fix")
            {
                // 風船を膨らませる(0にする)
                transform.localScale = Vector3.zero;
                inflateAnim_bool = true;
                
            }
            // The Flow force has already taken its direction from LookAt. This line then drops
            // pitch and yaw, so the model keeps only its current roll.
            ball.transform.eulerAngles = new Vector3(0, 0, transform.eulerAngles.z);

        }
        else if (Option_Manager.TargetType == 2)
        {

            // AddForceで移動Z方向に移動
            ball.transform.LookAt(new Vector3(0f, 0f, transform.position.z));

            if (Option_Manager.TargetMove_str == "Flow")
            {
                ball.GetComponent<Rigidbody>().AddForce(transform.forward * 120);
            }
            else if (Option_Manager.TargetMove_str == "Fix")
            {
                // 風船を膨らませる(0にする)
                transform.localScale = Vector3.zero;
                inflateAnim_bool = true;
                
            }
            // Sets a fixed display orientation after LookAt has supplied the force direction.
            ball.transform.eulerAngles = new Vector3(90f, 90f, -96f);

        }
        else if(Option_Manager.TargetType == 3)
        {
            // 移動範囲指定変数にランダムを代入
            float randRangeX = Random.Range(-90f, 90f);

            // 上下の角度の調整に使う
            float angleY = 180;

            // AddForceで移動
            ball.transform.LookAt(new Vector3(0f, 0f, transform.position.z));

            if (Option_Manager.TargetMove_str == "Flow")
            {
                ball.GetComponent<Rigidbody>().AddForce(transform.forward * 120);
            }
            else if (Option_Manager.TargetMove_str == "Fix")
            {
                // 風船を膨らませる(0にする)
                transform.localScale = Vector3.zero;
                inflateAnim_bool = true;
                
                // Adds a yaw offset in degrees taken from the spawn position. Example: x 10, z 0
                // gives atan(10/26.81) ≈ 20.4, so angleY ≈ 200.4. Flow targets keep 180.
                angleY += Mathf.Rad2Deg * Mathf.Atan(transform.position.x / (transform.position.z + 26.81f));
            }
            // Replaces the LookAt rotation with yaw only, so the target stands upright.
            ball.transform.eulerAngles = new Vector3(0, angleY, 0);
        }
        

        // 風船出現専用のサウンド発生オブジェクト
        if (Option_Manager.BalloonAppearanceMode == 1)
        {
            // Needs a scene object named AppearanceSE with an AudioSource, and each target spawned
            // in mode 1 restarts that shared source.
            AppearanceSE = GameObject.Find("AppearanceSE").GetComponent<AudioSource>();
            AppearanceSE.Play();
        }

        // 標的の当たり判定がある部分は実際の2倍にするので、一時的に格納する
        t_Size = Create_Target.Size * 2f;

        // 標的が固定タイプの場合
        if (Option_Manager.TargetMove_str == "Fix")
        {
            // 物理的影響をうけなくする(プレイヤーがぶつかっても物理衝突による位置や回転の変化がなくなる)
            GetComponent<Rigidbody>().isKinematic = true;
        }
    }

    // 常に標的が画面にうつったタイミングでカウント開始
    private void OnWillRenderObject()
    {
        // カメラの名前がMain Cameraの場合
        if (Camera.current.name == "Main Camera")
        {
            // カウント加算
            time_count += Time.deltaTime;
        }
    }

    void FixedUpdate()
    {
        // 風船を膨らませる(出現時はゴム風船の大きさで表示し、その場で標的になる)
        if (inflateAnim_bool)
        {
            // Inside FixedUpdate, Time.deltaTime reports the fixed step, so growth follows the
            // physics rate rather than the frame rate.
            InflateAnim();
        }
        Vector3 min = VisibleRange_Manager.Cam_Min;
        // The Easy and Practice removal tests widen this box by t_Size.x on every side, using the
        // x margin for y as well. For example, with min.x −20, max.x 20 and t_Size.x 2, the target
        // survives while x is within −22..22.
        Vector3 max = VisibleRange_Manager.Cam_Max;

        //繰り返す
        if (Option_Manager.BalloonAppearanceMode == 0)
        {
            // Colliders are switched on only while the ball is inside x −25..25, y −15..15.
            // Nothing here switches them off again.
            if (Manager.Game_level == "Easy")
            {
                // 画面上にいるとき当たり判定を有効にする
                if (ball.transform.position.x <= 25f && ball.transform.position.x >= -25f && ball.transform.position.y <= 15f && ball.transform.position.y >= -15f)
                {
                    // TargetType 2 and 3 get no collider change in this branch.
                    if (Option_Manager.TargetType == 0)
                    {
                        ball.GetComponent<SphereCollider>().enabled = true;
                    }
                    else if (Option_Manager.TargetType == 1)
                    {
                        ball.GetComponent<BoxCollider>().enabled = true;
                    }
                }
                
                // 標的が画面外に出た場合
                if (!((ball.transform.position.x <= max.x + t_Size.x) && (ball.transform.position.x >= min.x - t_Size.x) && (ball.transform.position.y <= max.y + t_Size.x) && (ball.transform.position.y >= min.y - t_Size.x)))
                {
                    // Destroy takes effect at the end of the frame, so the bookkeeping below still
                    // runs; OnDestroy then notifies the spawner for fixed targets in mode 0.
                    // Disabled, the script gets no more physics steps this frame to count it again.
                    Destroy(gameObject);
                    enabled = false;

                    // 破壊した数を保存しておく変数を一つ増やす
                    Manager.destroy_count++;
                    //　ターゲットの数が目標の量よりも下回ったときに減らす
                    Manager.target_count--;

                    // 外れた時取り除く
                    Create_Target.Generate = true;
                    // Every removal path makes the same four shared updates: destroy_count up,
                    // target_count down, Generate reopened and miss_destroycount down.
                    text_killnum.miss_destroycount--;

                }
                
            }
            else if (Manager.Game_level == "Hard")
            {
                // ---------------HARD---------------
                // まずはColliderを設定
                if (Option_Manager.TargetType == 0)
                {
                    // Hard enables the collider on every step, without a position test.
                    ball.GetComponent<SphereCollider>().enabled = true;
                }
                else if (Option_Manager.TargetType == 1)
                {
                    ball.GetComponent<BoxCollider>().enabled = true;
                }

                // 箱が画面上にいるとき(-25以上25以下ならtrue)……それ以外破壊
                if (ball.transform.position.x <= 25f && ball.transform.position.x >= -25f && ball.transform.position.y <= 25f && ball.transform.position.y >= -25f && ball.transform.position.z >= -25f && ball.transform.position.z <= 25f)
                {
                }
                else
                {
                    // Hard ignores the camera range and removes the target outside a ±25 cube on
                    // all three axes.
                    Destroy(gameObject);
                    enabled = false;
                    // 破壊した数を保存しておく変数を一つ増やす
                    Manager.destroy_count++;
                    //　ターゲットの数が目標の量よりも下回ったときに減らす
                    Manager.target_count--;

                    // 外れた時取り除く
                    Create_Target.Generate = true;
                    text_killnum.miss_destroycount--;
                }
                // -------------以上HARD--------------
            }
            else if (Manager.Game_level == "Practice")
            {
                // ---------------ここから練習用--------------
                ball.GetComponent<SphereCollider>().enabled = true;
                
                // 標的が画面外に出た場合
                if (!((ball.transform.position.x <= max.x + t_Size.x) && (ball.transform.position.x >= min.x - t_Size.x) && (ball.transform.position.y <= max.y + t_Size.x) && (ball.transform.position.y >= min.y - t_Size.x)))
                {
                    // Practice always uses the SphereCollider, whatever TargetType is, and uses
                    // the same widened camera box as Easy.
                    Destroy(gameObject);
                    enabled = false;

                    // 破壊した数を保存しておく変数を一つ増やす
                    Manager.destroy_count++;
                    //　ターゲットの数が目標の量よりも下回ったときに減らす
                    Manager.target_count--;

                    // 外れた時取り除く
                    Create_Target.Generate = true;
                    text_killnum.miss_destroycount--;
                    // Destroy is deferred, so ball can still be read here.
                    Debug.Log(ball.transform.position);
                }
                // ---------------ここまで練習用---------------
            }
            else
            {
                // まずはColliderを設定
                if (Option_Manager.TargetType == 0)
                {
                    ball.GetComponent<SphereCollider>().enabled = true;
                }
                else if (Option_Manager.TargetType == 1)
                {
                    ball.GetComponent<BoxCollider>().enabled = true;
                }

                // 画面範囲内ならそのまま、それ以外破壊
                if (ball.transform.position.x <= 35f && ball.transform.position.x >= -35f && ball.transform.position.y <= 15f && ball.transform.position.y >= -13f)
                {
                }
                else
                {
                    // The remaining levels, Normal among them, keep x within −35..35 and y within
                    // −13..15.
                    Destroy(gameObject);
                    enabled = false;

                    // 破壊した数を保存しておく変数を一つ増やす
                    Manager.destroy_count++;

                    //　ターゲットの数が目標の量よりも下回ったときに減らす
                    Manager.target_count--;

                    // 標的が生成可能に戻す
                    Create_Target.Generate = true;
                    text_killnum.miss_destroycount--;
                }
            }
        }
        else if (Option_Manager.BalloonAppearanceMode == 1)
        {
            // Mode 1 removes targets through DestroyObject and never enables colliders. Practice,
            // Easy and Normal share the window x ±30, y ±15, and other levels besides Hard are
            // never removed here.
            if (Manager.Game_level == "Practice")
            {
                if (ball.transform.position.x > 30f || ball.transform.position.x < -30f || ball.transform.position.y > 15f || ball.transform.position.y < -15f)
                {
                    DestroyObject();
                }
            }
            else if (Manager.Game_level == "Easy")
            {
                if (ball.transform.position.x > 30f || ball.transform.position.x < -30f || ball.transform.position.y > 15f || ball.transform.position.y < -15f)
                {
                    DestroyObject();
                }
            }
            else if (Manager.Game_level == "Normal")
            {
                if (ball.transform.position.x > 30f || ball.transform.position.x < -30f || ball.transform.position.y > 15f || ball.transform.position.y < -15f)
                {
                    DestroyObject();
                }
            }
            else if (Manager.Game_level == "Hard")
            {
                // 箱が画面外(-40未満または40より大きい)に出たら破壊
                if (ball.transform.position.x > 40f || ball.transform.position.x < -40f || ball.transform.position.y > 40f || ball.transform.position.y < -40f || ball.transform.position.z < -40f || ball.transform.position.z > 40f)
                {
                    // Hard uses a ±40 cube on all three axes.
                    DestroyObject();
                }
            }
        }
    }

    // 風船を膨らませる(出現時はゴム風船の大きさで表示し、その場で標的になる)
    private void InflateAnim()
    {
        // 前のフレームからの経過時間を格納
        inflateTime_flo += Time.deltaTime;

        // 経過時間に元の大きさを掛けたものを現在の大きさにする
        float scale_flo = inflateTime_flo * originScale_vec3.x;

        // 風船の大きさをゴム風船の大きさから本物にする
        transform.localScale = new Vector3(scale_flo, scale_flo, scale_flo);


        //ちゃんと膨らむのにかかる時間分処理が完了したら、膨らませるのを終了
        if (1.0f <= inflateTime_flo)
        {
            // With a 0.02 s step and an original x of 0.8, the scale is 0.16 after 10 steps. It
            // reaches full size around the 50th step, when the flag clears.
            inflateAnim_bool = false;

            // During growth all three axes follow originScale_vec3.x, so this snap also restores a
            // non-uniform original scale.
            transform.localScale = originScale_vec3;
        }

    }

    // 消滅した時に実行
    void OnDestroy()
    {
        // 固定標的の場合、生成元に消滅を通知する
        if (Option_Manager.TargetMove_str == "Fix" && Option_Manager.BalloonAppearanceMode == 0)
        {
            // Only Fix targets in mode 0 report back. OnDestroy also runs when the scene unloads,
            // so the report can fire then too.
            create_Target.DestroyCreateObject(createNum);
        }
    }
    /// <summary>
    /// Every mode 1 removal goes through here. Each call repeats the counter updates, so one target
    /// must call it only once.
    /// </summary>
    public void DestroyObject()
    {
        Destroy(gameObject);
        // Several physics steps can run before the deferred destruction lands, and disabling the
        // script stops FixedUpdate from removing the target a second time.
        enabled = false;
        //破壊した数を保存しておく変数を一つ増やす
        Manager.destroy_count++;

        //ターゲットの数が目標の量よりも下回ったときに減らす
        Manager.target_count--;

        //標的が生成可能に戻す
        Create_Target.Generate = true;

        //外れた数を減らす
        text_killnum.miss_destroycount--;
        Debug.Log("Destroy.");
    }
}
