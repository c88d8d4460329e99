using UnityEngine;

public class Manager : MonoBehaviour
{
    // 難易度("Easy", "Normal", "Hard", "Practice")
    public static string Game_level = "Easy";
    // 破壊した標的の数
    public static int destroy_count = 0;
    // 場にある標的の数
    public static int target_count = 0;
}
