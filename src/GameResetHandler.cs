/*
 * Resets saved progress from a popup: showPopup and ClosePopup scale the popup in or out almost
 * instantly, and OnReset wipes all PlayerPrefs and reloads the active scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameResetHandler : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so other scripts reach the most recently awoken instance without holding a
    /// reference.
    /// </summary>
    public static GameResetHandler mInstance;
    public GameObject GameResetPopup;
    private void Awake()
    {
        mInstance = this;
    }
    public void showPopup()
    {
        iTween.ScaleTo(GameResetPopup.gameObject, iTween.Hash("x", 1, "y", 1, "z", 1.0f, "islocal", true, "time", 0.01f, "easetype", iTween.EaseType.easeInOutSine));
    }
    public void ClosePopup()
    {
        iTween.ScaleTo(GameResetPopup.gameObject, iTween.Hash("x", 0, "y", 0, "z", 0, "islocal", true, "time", 0.01f, "easetype", iTween.EaseType.easeInOutSine));
    }
    public void OnReset()
    {
        PlayerPrefs.DeleteAll();
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex); //Resetting game
        ClosePopup();
    }
}
