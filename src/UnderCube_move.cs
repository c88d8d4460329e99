using UnityEngine;

public class UnderCube_move : MonoBehaviour
{
    // 押した位置のオブジェクトを取得し格納
    private GameObject selectedObject;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // タップした位置を定義
        RaycastHit hit;
        // The ray is cast from the mouse position in the frame the left button (or a tap) goes down.
        const float MAX_DISTANCE = 1000.0f;

        // タップかつMaxDistance以内に当たり判定したとき
        if (Input.GetMouseButtonDown(0) && Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit,MAX_DISTANCE))
        {
            // オブジェクトのタグがCubeのとき
            if (hit.collider.gameObject.tag == "Cube")
            {
                // オブジェクトを取得
                selectedObject = hit.collider.gameObject;

                // Only a gravity-enabled cube at or below y 0.85 is pushed, so a cube already in
                // the air gets no extra lift; VelocityChange adds 1.5 units/s whatever the mass.
                if (hit.rigidbody.useGravity == true && selectedObject.GetComponent<Rigidbody>().position.y <= 0.85f)
                {
                    // Yについてのみ+1.5の速度変化を加える
                    selectedObject.GetComponent<Rigidbody>().AddForce(new Vector3(0, 1.5f, 0), ForceMode.VelocityChange);
                }

            }
            
        } 
    }
}
