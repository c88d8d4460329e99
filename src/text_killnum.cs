/*
 * Holds the shared count of missed targets.
 */
using UnityEngine;

public class text_killnum : MonoBehaviour
{
    // 外した標的の数
    public static int miss_destroycount = 0;
}
