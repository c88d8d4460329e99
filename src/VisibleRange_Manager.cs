/*
 * At Start, projects the viewport's corners onto the plane z = 0 and shares them statically as the
 * area the targets fly in.
 */
using UnityEngine;

public class VisibleRange_Manager : MonoBehaviour
{
    // カメラに映る範囲の左下と右上(標的が飛ぶ平面 z = 0 上)
    public static Vector3 Cam_Min;
    public static Vector3 Cam_Max;

    void Start()
    {
        Camera cam = GetComponent<Camera>();
        // カメラから平面 z = 0 までの奥行き
        float depth_flo = -transform.position.z;
        Cam_Min = cam.ViewportToWorldPoint(new Vector3(0, 0, depth_flo));
        Cam_Max = cam.ViewportToWorldPoint(new Vector3(1, 1, depth_flo));
    }
}
