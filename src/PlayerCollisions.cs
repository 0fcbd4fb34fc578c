/*
 * Reacts to the player's triggers and collisions. Obstacles freeze the vehicle, stop the timer and
 * schedule the save-me or level-failed popup. Checkpoints enable the save-me route, and
 * destinations end the level with the completion popup.
 */
using UnityEngine;

public class PlayerCollisions : MonoBehaviour {

	public bool mReachedCheckpoint;
	public static PlayerCollisions mInstance;
	// Use this for initialization
	void Awake () {
		mInstance = this;
	}

	void OnTriggerEnter(Collider mCol){
		
		switch(mCol.tag){
		case "Obstacle":
			LevelManager.Agent.EnableParticles(true);
			LevelManager.Agent.CanControlVehicle(false);
			if(mReachedCheckpoint){
				if(!SaveMeHandler.mInstance.isActive){
					Invoke("SetSaveMe", 2);
				}
			} else {
				Invoke("SetLevelFailed", 3);
			}
			GameProgress.Agent.isTimerON =false;
			break;
		case "Checkpoint":
			mReachedCheckpoint = true;
			break;
		case "Destination":
			LevelManager.Agent.CanControlVehicle(false);
			LevelCompletedHandler.mInstance.showPopup();
			break;
		case "TutorialDestination":
			LevelManager.Agent.CanControlVehicle(false);
			LevelCompletedHandler.mInstance.showPopup();
			// Finishing the tutorial also sets level 0's lock value, as finishing a level does for
			// the next one.
			GameData.SetLevelLock(0);
			break;
		}
	}
	
	void OnCollisionEnter(Collision mCol){
		
		// Uses the root object's tag, so any child collider of a tagged obstacle counts.
		switch(mCol.transform.root.tag){
		case "Obstacle":
			LevelManager.Agent.EnableParticles(true);
			LevelManager.Agent.CanControlVehicle(false);
			if(mReachedCheckpoint){
				if(!SaveMeHandler.mInstance.isActive){
					Invoke("SetSaveMe", 2);
				}
			} else {
				Invoke("SetLevelFailed", 3);
			}
			GameProgress.Agent.isTimerON =false;
			break;
		}	
	}
	
	
	void SetSaveMe(){
		SaveMeHandler.mInstance.showPopup();
	}
	
	void SetLevelFailed(){
		LevelFailedHandler.mInstance.showPopup();
	}


}
