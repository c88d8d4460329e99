/*
 * Every physics step spins the propeller 6 degrees, adds a forward force of 1.5, and destroys the
 * object when x is outside −60..60.
 */
using UnityEngine;

public class AddF_plane_left : MonoBehaviour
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
