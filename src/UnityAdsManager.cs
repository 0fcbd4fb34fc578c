/*
 * Shows Unity Ads videos and pays rewards when a rewarded video finishes. Each rewarded entry
 * point checks that the "rewardedVideo" placement is ready and shows it with its own result
 * callback; if it is not ready, the failure popup opens instead. A finished video adds coins or a
 * diamond, or respawns the vehicle. Popups open and close by scaling them to 1 or 0 with iTween.
 * Other scripts reach this class through the static instance set in Awake.
 */
using UnityEngine;
using UnityEngine.Advertisements;
public class UnityAdsManager : MonoBehaviour
{
	public static UnityAdsManager mInstance;
	public GameObject popUpOnGetCoins;
	public GameObject popUpOnGetDiamonds;
	public GameObject popUpOnRewardFail;

	void Awake ()
	{
		// If several instances exist, the last one to run Awake becomes the static reference.
		mInstance = this;
	}
	void Start ()
	{
		string gameId = "YOUR_UNITY_ADS_GAME_ID";

		if (Advertisement.isSupported) {
			// The second argument enables test mode; on unsupported platforms nothing is
			// initialized.
			Advertisement.Initialize (gameId, true);
		}
	}
	#region Unity_Ads
	public void ShowUnityAd ()
	{
		// The "NoAds" flag is stored as the string "true" and blocks only this non-rewarded ad,
		// not the rewarded videos.
		if (PlayerPrefs.GetString ("NoAds", "false") == "true") {
			return;
		}
		if (Advertisement.IsReady ()) {
			Advertisement.Show ();
		}
	}

	//Random Reward Video
	public void WatchUnityRewardVideo_Random ()
	{
		// Random.Range with int arguments excludes the upper bound, so only 0 or 1 is returned,
		// each with equal chance.
		switch (Random.Range (0, 2)) {
		case 0:
			WatchUnityRewardVideo_Coins ();
			break;
		case 1:
			WatchUnityRewardVideo_Diamonds ();
			break;
		default:
			break;
		}
	}

	public void WatchAgain (string type)
	{
		// Outside the shop the requested type is ignored and the reward is random; inside it, an
		// unmatched type does nothing.
		if (!ShopHandler.mInstance.isActive) {
			WatchUnityRewardVideo_Random ();
		} else {
			switch (type) {
			case "Coins":
				WatchUnityRewardVideo_Coins ();
				break;
			case "Diamonds":
				WatchUnityRewardVideo_Diamonds ();
				break;
			}
		}
	}
	public void WatchUnityRewardVideo_Coins ()
	{
		if (Advertisement.IsReady ("rewardedVideo")) {
			var options = new ShowOptions {
				resultCallback = CoinHandleShowResult
			};
			Advertisement.Show ("rewardedVideo", options);
		} else {
			RewardFailed ();
		}
	}

	void CoinHandleShowResult (ShowResult result)
	{
		switch (result) {
		case ShowResult.Finished:
			// The current and the overall totals both grow by 1000; for example, 250 coins become
			// 1250.
			GameData.SetTotalCoins (GameData.GetTotalCoins () + 1000);
			GameData.SetOverallCoins (GameData.GetOverallCoins () + 1000);
			// A time of 0.01 makes the popup appear almost at once.
			iTween.ScaleTo (popUpOnGetCoins.gameObject, iTween.Hash ("x", 1, "y", 1, "z", 1f, "islocal", true, "time", 0.01f,
				"easetype", iTween.EaseType.easeInOutSine));
			break;
		case ShowResult.Skipped:
			Debug.Log ("Reward Video Skipped");
			break;
		case ShowResult.Failed:
			Debug.Log ("Reward Video Failed");
			break;
		}
	}
	public void WatchUnityRewardVideo_Diamonds ()
	{
		if (Advertisement.IsReady ("rewardedVideo")) {
			var options = new ShowOptions {
				resultCallback = DiamondHandleShowResult
			};
			Advertisement.Show ("rewardedVideo", options);
		} else {
			RewardFailed ();
		}
	}
	void DiamondHandleShowResult (ShowResult result)
	{
		switch (result) {
		case ShowResult.Finished:
			GameData.SetTotalDiamonds (GameData.GetTotalDiamonds () + 1);
			GameData.SetOverallDiamonds (GameData.GetOverallDiamonds () + 1);
			iTween.ScaleTo (popUpOnGetDiamonds.gameObject, iTween.Hash ("x", 1, "y", 1, "z", 1f, "islocal", true, "time", 0.01f,
				"easetype", iTween.EaseType.easeInOutSine));
			break;
		case ShowResult.Skipped:
			Debug.Log ("Reward Video Skipped");
			break;
		case ShowResult.Failed:
			Debug.Log ("Reward Video Failed");
			break;
		}
	}
	public void WatchUnityRewardVideo_Respawn ()
	{
		if (Advertisement.IsReady ("rewardedVideo")) {
			var options = new ShowOptions {
				resultCallback = RespawnHandleShowResult
			};
			Advertisement.Show ("rewardedVideo", options);
		} else {
			RewardFailed ();
		}
	}
	void RespawnHandleShowResult (ShowResult result)
	{
		switch (result) {
		case ShowResult.Finished:
			// Only a finished video respawns the vehicle; a skipped or failed one just logs.
			LevelManager.Agent.RespawnVehicle ();
			break;
		case ShowResult.Skipped:
			Debug.Log ("Reward Video Skipped");
			break;
		case ShowResult.Failed:
			Debug.Log ("Reward Video Failed");
			break;
		}
	}
	#endregion
	public void closePopUp (GameObject closePopUp)
	{
		// Scaling to zero hides the panel while leaving it active.
		iTween.ScaleTo (closePopUp.gameObject, iTween.Hash ("x", 0, "y", 0, "z", 0, "islocal", true, "time", 0.01f,
			"easetype", iTween.EaseType.easeInOutSine));
	}
	public void RewardFailed ()
	{
		iTween.ScaleTo (popUpOnRewardFail.gameObject, iTween.Hash ("x", 1, "y", 1, "z", 1f, "islocal", true, "time", 0.01f,
			"easetype", iTween.EaseType.easeInOutSine));
	}
}
