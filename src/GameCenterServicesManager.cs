/*
 * Wraps Unity's Social API. Start tries to sign in the local user while mConnected is false, and
 * the static methods use that flag to decide whether to act. Score and achievement reports are
 * dropped silently when the user is not signed in. The two show calls open a not-ready popup
 * through the handlers' shared instances instead of the platform UI.
 */
using UnityEngine;

public class GameCenterServicesManager : MonoBehaviour
{
    /// <summary>
    /// Static, so every instance shares one sign-in result. A failed attempt leaves it false, and
    /// the next Start tries again.
    /// </summary>
    public static bool mConnected = false;

    public GameObject LeaderboardsNotReadyPopup;
    public GameObject AchievementsNotReadyPopup;

    void Start()
    {
        if (!mConnected)
        {
            Social.localUser.Authenticate((bool mSuccess) => { mConnected = mSuccess; });
        }

    }

    public static void ReportScore(long mScore, string mLeaderboardID)
    {
        if (!mConnected)
        {
            return;
        }

        Social.ReportScore(mScore, mLeaderboardID, (bool mSuccess) => {
            Debug.Log(mSuccess ? "Score Reported Successfully" : "Failed to report score");
        });
        


    }

    public static void ShowLeaderboardUI()
    {
        if (!mConnected)
        {
            LeaderboardsNotReadyHandler.mInstance.ShowPopup();
        }
        else
        {
            Social.ShowLeaderboardUI();
        }




    }

    public static void ReportProgress(string achievementID, double mProgress)
    {
        if (!mConnected)
        {
            return;
        }

        Social.ReportProgress(achievementID, mProgress, (bool mSuccess) => {
            Debug.Log(mSuccess ? "Achievement Submitted Succesfully" : "Failed to submit achievements");
        });
       
    }

    public static void ShowAchievementsUI()
    {
        if (!mConnected)
        {
            AchievementsNotReadyHandler.mInstance.ShowPopup();
        }
        else
        {
            Social.ShowAchievementsUI();
        }

    }
}
