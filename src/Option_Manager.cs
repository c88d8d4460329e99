using UnityEngine;

public class Option_Manager : MonoBehaviour
{
    // 標的の種類(0~3)
    public static int TargetType = 0;
    // 標的の動き("Flow" または "Fix")
    public static string TargetMove_str = "Flow";
    // 風船の出現方法(0 または 1)
    public static int BalloonAppearanceMode = 0;
}
