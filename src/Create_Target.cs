/*
 * Shares the target size and the spawn flag statically, and keeps a flag per fixed position that
 * DestroyCreateObject clears when that position's target goes.
 */
using UnityEngine;

public class Create_Target : MonoBehaviour
{
    // 標的の大きさ
    public static Vector3 Size = new Vector3(1, 1, 1);
    // 標的が生成可能か
    public static bool Generate = true;
    // 固定位置ごとに標的がいるか(シーンで設定)
    public bool[] usedPosition_bool;

    // 固定標的が消滅したとき、その位置を空ける
    public void DestroyCreateObject(int createNum)
    {
        usedPosition_bool[createNum] = false;
    }
}
