/*
 * Fills a statistics popup from GameData each time showPopup runs, then scales it in; ClosePopup
 * scales it back to 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class StatsHandler : MonoBehaviour {

    public static StatsHandler mInstance;
    public GameObject mPStatsPopup;

    public Text GameProgressPercentText;
    public Text OwnedVehiclesPercentText;
    public Image GameprogressFill;
    public Image OwnedVehiclesFill;

    public Text OverallCoinsCollected;
    public Text OverallDiamondsCollected;
    public Text OverallSkullsCollected;

    public Text MissionAttempts;
    public Text MissionFinishes;
    public Text MissionFails;

    private void Awake()
    {
        mInstance = this;
    }

    /// <summary>
    /// Values are calculated before the scale-in, so the popup opens with current numbers.
    /// </summary>
    public void showPopup()
    {
        GameStatsCalculations();
        iTween.ScaleTo(mPStatsPopup.gameObject, iTween.Hash("x", 1, "y", 1, "z", 1f, "islocal", true, "time", 0.01f, "easetype", iTween.EaseType.easeInOutSine));
    }

    public void ClosePopup()
    {
        iTween.ScaleTo(mPStatsPopup.gameObject, iTween.Hash("x", 0, "y", 0, "z", 0, "islocal", true, "time", 0.01f, "easetype", iTween.EaseType.easeInOutSine));
    }

    /// <summary>
    /// The bars divide by fixed totals of 40 levels and 6 vehicles, and the percent text is
    /// floored. So 13 unlocked levels give a fill of 0.325 and "32%", and 4 owned vehicles give
    /// about 0.667 and "66%". The owned count is whatever VehiclesUnlocked last stored.
    /// </summary>
    void GameStatsCalculations()
    {
        int unlockedLevels = GameData.GetUnlockedLevels();
        GameprogressFill.fillAmount = (unlockedLevels / 40.0f);
        GameProgressPercentText.text = Mathf.Floor(unlockedLevels / 40.0f * 100) + "%";

        int ownedVehicles = GameData.GetOwnedVehicles();
        OwnedVehiclesFill.fillAmount = (ownedVehicles / 6.0f);
        OwnedVehiclesPercentText.text = Mathf.Floor(ownedVehicles / 6.0f * 100) + "%";

        OverallCoinsCollected.text = GameData.GetOverallCoins().ToString();
        OverallDiamondsCollected.text = GameData.GetOverallDiamonds().ToString();
        OverallSkullsCollected.text = GameData.GetOverallSkulls().ToString();

        MissionAttempts.text = GameData.GetMissionAttempts().ToString();
        MissionFinishes.text = GameData.GetMissionFinishes().ToString();
        MissionFails.text = GameData.GetMissionFails().ToString();

        
    }


}
