/*
 * Keeps a static flag that outlives scene loads. Start copies the flag into the assigned Toggle,
 * and ClickedToggle copies the toggle's state back into the flag.
 */
using UnityEngine;
using UnityEngine.UI;

public class Toggle_script : MonoBehaviour
{
    // GameObjectを入れる箱
    public GameObject toggle;

    // 前画面より得たフラグを格納する入れ物
    public static bool SwichMode = false;

    // Start is called before the first frame update
    void Start()
    {
        // SwichModeの値により処理を分岐
        switch (SwichMode)
        {
            // SwichModeがTrueのとき
            case true:
                // 1値により、isOnにTrueを代入し、Toggleのg印を表示させる
                toggle.GetComponent<Toggle>().isOn = true;
                break;
            // SwichModeがFalse(Trueではないとき)
            default:
                // isOnにFalseを代入し、Toggleのg印を表示させない
                toggle.GetComponent<Toggle>().isOn = false;
                break;
        }
        
    }

    // ClickedメソッドをstaticにしているとSylesheetがmissing状態になり、Unityが起動しなくなるから、staticはつけない
    // Toggleを押したときのメソッド
    public void ClickedToggle()
    {
        // Toggleのg印がついているとき
        if (toggle.GetComponent<Toggle>().isOn)
        {
            // SwichMode変数に、TRUEを代入(次画面へ渡す用の値)
            SwichMode = true;
            // Returning here keeps the false assignment below from overwriting true.
            return;

        }
        // そのほか
        // SwichMode変数に、FALSEを代入(次画面へ渡す用の値)
        SwichMode = false;

    }
}
