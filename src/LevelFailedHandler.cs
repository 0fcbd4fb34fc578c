/*
 * Shows the level-failed popup at most once per instance. It plays the ad and the sound, counts
 * the failure, takes control from the vehicle and fills the time label. It then scales the popup
 * in and, half a second later, slides its retry and reward elements into place.
 */
using UnityEngine;

public class LevelFailedHandler : MonoBehaviour {

	public static LevelFailedHandler mInstance;
	public GameObject mLevelFailedPopup;
	public UnityEngine.UI.Text mTimer;
	public GameObject mRetryObj;
	public GameObject mEarnedCoinsObj;
	public GameObject mEarnedDiamondsObj;
	private bool isActive;

	// Use this for initialization
	void Awake () {
		mInstance = this;
	}
	
	public void showPopup(){
		if(!isActive){
			isActive =true;
			GoogleMobileAdsDemoScript.mInstance.ShowInterstitial();
			GetComponent<AudioSource>().Play();
			GameData.SetMissionFails(GameData.GetMissionFails() + 1);

			LevelManager.Agent.CanControlVehicle(false);
			// A negative current level means the tutorial, which shows no time; otherwise seconds
			// become mm:ss, so 125 reads 02:05.
			if(GameData.GetCurrentLevel() < 0){
				mTimer.text = "--:--";
			} else {
				mTimer.text = string.Format("{0:00}:{1:00}", Mathf.Floor(GameProgress.Agent.mCurrentTimer/60), (GameProgress.Agent.mCurrentTimer %60));
			}
			iTween.ScaleTo (mLevelFailedPopup.gameObject, iTween.Hash ("x", 1, "y", 1, "z", 1f, "islocal", true, "time", 0.01f, "easetype", iTween.EaseType.easeInOutSine));
			Invoke("TweenAnimation", 0.5f);
		}
	}
	
	public void ClosePopup(){
		iTween.ScaleTo(mLevelFailedPopup.gameObject , iTween.Hash("x", 0,"y",0,"z",0f, "islocal",true,"time",0.01f,"easetype",iTween.EaseType.easeInOutSine));
	}
	
	public void TweenAnimation(){
		iTween.MoveTo (mRetryObj.gameObject, iTween.Hash ("position", new Vector3 (0, 0, 0), "islocal", true, "easetype", iTween.EaseType.easeInOutSine, "time", 0.2f));
		iTween.MoveTo (mEarnedCoinsObj.gameObject, iTween.Hash ("position", new Vector3 (0, 0, 0), "islocal", true, "easetype", iTween.EaseType.easeInOutSine, "time", 0.2f));
		// Only the diamonds element waits 0.6 seconds before moving, so it arrives after the other
		// two.
		iTween.MoveTo (mEarnedDiamondsObj.gameObject, iTween.Hash ("position", new Vector3 (0, 0, 0), "islocal", true, "delay", 0.6f, "easetype", iTween.EaseType.easeInOutSine, "time", 0.2f));
	}
}
