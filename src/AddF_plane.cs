/*
 * Each physics step turns the propeller 6 degrees, pushes the body forward, and destroys the
 * object once x leaves −60..60.
 */
using UnityEngine;

public class AddF_plane : MonoBehaviour
{
    public GameObject propera;

    void FixedUpdate()
    {
        // プロペラを回転
        propera.transform.Rotate(0, 6, 0);
        // 前進させる
        GetComponent<Rigidbody>().AddForce(transform.forward * 1.5f);
        // カメラの視認よりはずれたとき
        if ((transform.position.x < -60) || (transform.position.x > 60))
        {
            //デストロイする
            Destroy(gameObject);
        }
    }
}
