/*
 * Shows a rate prompt on Start when GameData's rate counter equals 3, unless the ShowRate
 * preference is No.
 */
using UnityEngine;

public class RateUsHandler : MonoBehaviour {

    public GameObject mRatePopup;

	// Use this for initialization
	void Start () {
		if(PlayerPrefs.GetString("ShowRate", "Yes") == "No")
        {
            return;
        }

        // Resets the counter to 0 when the prompt opens, so it must reach 3 again before the next
        // showing.
        if(GameData.GetRateTime() == 3)
        {
            GameData.SetRateTime(0);
            iTween.ScaleTo(mRatePopup.gameObject, iTween.Hash("x", 1, "y", 1, "z", 1f, "islocal", true, "time", 0.01f, "easetype", iTween.EaseType.easeInOutSine));
        }
    }

    /// <summary>
    /// Opens the store page on Android or iPhone and does nothing on other platforms. Either way it
    /// sets ShowRate to No, so the prompt does not return once Rate is pressed.
    /// </summary>
    public void Rate()
    {
        if(Application.platform == RuntimePlatform.Android)
        {
            Application.OpenURL("https://play.google.com/store/apps/details?id=YOUR_ANDROID_APP_ID");
        }else if(Application.platform == RuntimePlatform.IPhonePlayer)
        {
            Application.OpenURL("https://itunes.apple.com/us/app/trails-crew/idYOUR_IOS_APP_ID?ls=1&mt=8");
        }

                PlayerPrefs.SetString("ShowRate", "No");
    }

    public void CloseRateUsPopUp()
    {
        iTween.ScaleTo(mRatePopup.gameObject, iTween.Hash("x", 0, "y", 0, "z", 0f, "islocal", true, "time", 0.01f, "easetype", iTween.EaseType.easeInOutSine));
    }
}
