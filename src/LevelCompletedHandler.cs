/*
 * Runs the level-complete flow at most once per instance. showPopup counts the finish and calls
 * UpdateResults, which computes rewards from the level and the elapsed time, stores them through
 * GameData, reports progress and achievements, and starts DisplayStars to reveal one star per
 * skull. Half a second later, Invoke runs TweenAnimation, which slides the buttons and reward
 * panels into place.
 */
using UnityEngine;
using System.Collections;

public class LevelCompletedHandler : MonoBehaviour {

	public static LevelCompletedHandler mInstance;
	public GameObject mLevelFinishedPopup;
	public UnityEngine.UI.Text mTimer;
	public GameObject mRetryObj;
	public GameObject mNextObj;
	public GameObject mEarnedCoinsObj;
	public GameObject mEarnedDiamondsObj;

	public GameObject[] mStarObj;

	public int SkullsAchieved;
	public int CoinsAchieved;
	public int DiamondsAchieved;
	public UnityEngine.UI.Text CoinsEarned;
	public UnityEngine.UI.Text DiamondsEarned;

	/// <summary>
	/// Set on the first showPopup and never cleared here, so a second Destination hit in the same
	/// scene awards nothing.
	/// </summary>
	private bool isActive;

	// Use this for initialization
	void Awake () {
		mInstance = this;
	}

	public void showPopup(){
		if(!isActive){
			isActive = true;
			GoogleMobileAdsDemoScript.mInstance.ShowInterstitial();
			GetComponent<AudioSource>().Play();
			GameData.SetMissionFinishes(GameData.GetMissionFinishes() + 1);
			UpdateResults();
			iTween.ScaleTo (mLevelFinishedPopup.gameObject, iTween.Hash ("x", 1, "y", 1, "z", 1f, "islocal", true, "time", 0.01f, "easetype", iTween.EaseType.easeInOutSine));
			// Invoke finds TweenAnimation by name, so renaming that method silently stops the
			// slide-in.
			Invoke("TweenAnimation", 0.5f);
			
			GameData.SetRateTime(GameData.GetRateTime() + 1);
		}
	}
	
	public void ClosePopup(){
		iTween.ScaleTo(mLevelFinishedPopup.gameObject , iTween.Hash("x", 0,"y",0,"z",0f, "islocal",true,"time",0.01f,"easetype",iTween.EaseType.easeInOutSine));
	}

	void TweenAnimation(){
		iTween.MoveTo (mRetryObj.gameObject, iTween.Hash ("position", new Vector3 (0, 0, 0), "islocal", true, "delay", 0.6f, "easetype", iTween.EaseType.easeInOutSine, "time", 0.2f));
		iTween.MoveTo (mNextObj.gameObject, iTween.Hash ("position", new Vector3 (0, 0, 0), "islocal", true, "delay", 0.6f, "easetype", iTween.EaseType.easeInOutSine, "time", 0.2f));
		iTween.MoveTo (mEarnedCoinsObj.gameObject, iTween.Hash ("position", new Vector3 (0, 0, 0), "islocal", true, "delay", 0.6f, "easetype", iTween.EaseType.easeInOutSine, "time", 0.1f));
		iTween.MoveTo (mEarnedDiamondsObj.gameObject, iTween.Hash ("position", new Vector3 (0, 0, 0), "islocal", true, "delay", 0.6f, "easetype", iTween.EaseType.easeInOutSine, "time", 0.3f));
	}
	
	void UpdateResults(){
		if(GameData.GetCurrentLevel() < 0){
			mTimer.text = "--:--";
			GameData.SetTutorialLevelPlayed(1);
		} else {
			mTimer.text = string.Format("{0:00}:{1:00}", Mathf.Floor(GameProgress.Agent.mCurrentTimer/60), (GameProgress.Agent.mCurrentTimer %60));
			
			// The unlocked count rises only while the next level's lock value is still 0, and
			// setting the lock afterwards keeps a replay from counting twice.
			if(GameData.GetLevelLock(GameData.GetCurrentLevel() + 1) == 0){
				GameData.SetUnlockedLevels(GameData.GetUnlockedLevels() + 1);
			}
			GameData.SetLevelLock(GameData.GetCurrentLevel() + 1);

			//Submit updated game progress value 
			long gameProgressValue = (long) Mathf.Floor( (GameData.GetUnlockedLevels()/40f)*100f);

			//Update game progress value
			GameCenterServicesManager.ReportScore(gameProgressValue ,"trailscrew_gameprogress");


			//Unlock new achievement when missions hit these unlocked levels
			switch(GameData.GetUnlockedLevels()){
			// The progress reported above is the percent of 40 levels rounded down, so 13 unlocked
			// gives 32.5 and is reported as 32. Each achievement here fires only when the unlocked
			// count equals its value exactly.
			case 5:
				GameCenterServicesManager.ReportProgress("5_learnerspermit",100.0);
				break;
			case 10:
				GameCenterServicesManager.ReportProgress("7_harshdriver",100.0);
				break;
			case 20:
				GameCenterServicesManager.ReportProgress("8_trailscrewdevotee",100.0);
				break;
			case 40:
				GameCenterServicesManager.ReportProgress("9_trailscrewpro",100.0);
				break;
			}

		}
		// The multiplier is 1 for levels 0–10, 2 for 11–20, 3 for 21–30 and 4 for 31–40. It stays
		// 1 for tutorial (negative) levels and for any level above 40.
		int mMultiplier = 1;
		if(GameData.GetCurrentLevel() >=0 && GameData.GetCurrentLevel() <= 10){
			mMultiplier = 1;
		} else if(GameData.GetCurrentLevel() >=11 && GameData.GetCurrentLevel() <= 20){
			mMultiplier = 2;
		} else if(GameData.GetCurrentLevel() >=21 && GameData.GetCurrentLevel() <= 30){
			mMultiplier = 3;
		} else if(GameData.GetCurrentLevel() >=31 && GameData.GetCurrentLevel() <= 40){
			mMultiplier = 4;
		}

		
		// Faster finishes earn more skulls: with mMaxTimer at 180, a time up to 60 gives 3, up to
		// 90 gives 2, and anything slower gives 1.
		if(GameProgress.Agent.mCurrentTimer <= GameProgress.Agent.mMaxTimer/3){
			SkullsAchieved = 3;
		} else if(GameProgress.Agent.mCurrentTimer <= GameProgress.Agent.mMaxTimer/2){
			SkullsAchieved = 2;
		} else {
			SkullsAchieved = 1;
		}

		// Example: 3 skulls on level 15 gives 1000·3·2 = 6000 coins and 3·2 = 6 diamonds.
		CoinsAchieved = 1000 * SkullsAchieved * mMultiplier;
		DiamondsAchieved = SkullsAchieved * mMultiplier;

		CoinsEarned.text = CoinsAchieved.ToString();
		DiamondsEarned.text =DiamondsAchieved.ToString();
		
		GameData.SetTotalCoins(GameData.GetTotalCoins() + CoinsAchieved);
		GameData.SetOverallCoins(GameData.GetOverallCoins() + CoinsAchieved);

		GameData.SetTotalDiamonds(GameData.GetTotalDiamonds() + DiamondsAchieved);
		GameData.SetOverallDiamonds(GameData.GetOverallDiamonds() + DiamondsAchieved);
		
		GameData.SetLevelSkulls(GameData.GetCurrentLevel(), SkullsAchieved);
		GameData.SetOverallSkulls(GameData.GetOverallSkulls() + SkullsAchieved);
		StartCoroutine(DisplayStars());
	}
	
	IEnumerator DisplayStars(){
		// Shows one star every half second, so mStarObj needs at least three entries, since
		// SkullsAchieved can reach 3.
		for(int i =0; i < SkullsAchieved; i++){
			yield return new  WaitForSeconds(.5f);
			mStarObj[i].SetActive(true);
		}
	}
}
