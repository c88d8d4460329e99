/*
 * Button_hard sets the level to Hard, plays the click sound, and loads AssessmentScene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class button_start_assessment : MonoBehaviour
{
    public AudioClip SE;
    // ハードを選んだらシーンを"AssessmentScene"に飛ばす
    public void Button_hard()
    {
        Manager.Game_level = "Hard";
        GetComponent<AudioSource>().PlayOneShot(SE);
        SceneManager.LoadScene("AssessmentScene");
    }
}
