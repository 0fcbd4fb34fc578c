/*
 * Sets up the game scene at Start: it counts and reports a mission attempt and requests an
 * interstitial. It then activates either the tutorial stage or the stage for the saved level,
 * spawns the selected vehicle at the matching point and hands it to the camera. Afterwards,
 * collision and popup code reach it through Agent to freeze, respawn or toggle effects on the
 * spawned player.
 */
using UnityEngine;

public class LevelManager : MonoBehaviour {

	public GameObject[]mPlayers;

	public GameObject[] mStages;
	public GameObject[] mCheckpoints;
	public GameObject[] mInstantiatePositions;

	public int currentLevel;

	public GameObject mPlayer;

	public GameObject TutorialStage;
	public GameObject TutorialInstantiatePoint;
	public GameObject[] mTutorialInstructions;

	public static LevelManager Agent;
    public GameObject savemePopUpG;

	// Use this for initialization
	void Start () {
        // Agent is assigned in Start rather than Awake, so other scripts can rely on it only after
        // this Start has run.
        Agent = this;
		
		GameData.SetMissionAttempts( GameData.GetMissionAttempts() + 1);
		GameCenterServicesManager.ReportScore( GameData.GetMissionAttempts() , "trailscrew_missionattempts");
		
		GoogleMobileAdsDemoScript.mInstance.RequestInterstitial();
		
		if(GameData.GetCurrentLevel() < 0){
			TutorialStage.SetActive(true);
			int mPIndex = GameData.GetCurrentVehicle();
			mPlayer = GameObject.Instantiate(mPlayers[mPIndex] , TutorialInstantiatePoint.transform.position, Quaternion.identity);
			mPlayer.transform.rotation = TutorialInstantiatePoint.transform.rotation;
			RCC_Camera.mInstance.SetPlayerCar(mPlayer);
			
			mTutorialInstructions[GameData.GetControleMode()].SetActive(true);
		} else {
			currentLevel = GameData.GetCurrentLevel();
			
			SetStage();
			SetPlayer();
		}
	}

    void SetStage() {
        for (int i = 0; i < mStages.Length; i++) {
            mStages[i].SetActive(false);
        }
        // mStages, mInstantiatePositions and mCheckpoints are all indexed by level number, so each
        // needs an entry for every playable level.
        mStages[currentLevel].SetActive(true);
    }
    void SetPlayer()
    {
        int mPIndex = GameData.GetCurrentVehicle();
        mPlayer = GameObject.Instantiate(mPlayers[mPIndex], mInstantiatePositions[currentLevel].transform.position, Quaternion.identity);
        mPlayer.transform.rotation = mInstantiatePositions[currentLevel].transform.rotation;
        RCC_Camera.mInstance.SetPlayerCar(mPlayer);
    }
    
	public void RespawnVehicle(){
		CanControlVehicle(true);
		EnableParticles(false);
		// The respawn goes to the current level's checkpoint and closes the save-me popup, which
		// raises the next save-me price.
		mPlayer.transform.position= mCheckpoints[GameData.GetCurrentLevel()].transform.position;
		mPlayer.transform.rotation = mCheckpoints[GameData.GetCurrentLevel()].transform.rotation;
		SaveMeHandler.mInstance.ClosePopup();
		
	}

	public void CanControlVehicle(bool mStatus){
		mPlayer.GetComponent<RCC_CarControllerV3>().canControl = mStatus;
	}

	public void SkipTutorial(GameObject img){
		img.SetActive(false);
	}

	public void EnableParticles(bool mStatus){
		// Relies on a child named "_ParticleSystems" on the vehicle prefab; without it, Find
		// returns null and this line throws.
		mPlayer.transform.Find("_ParticleSystems").gameObject.SetActive(mStatus);
	}
}
