/*
 * When the player's vehicle hits this object, it takes away control and stops the timer, then
 * after a delay opens the save-me popup if a checkpoint was reached, or the level-failed popup if
 * not.
 */
using UnityEngine;

public class CarCrash : MonoBehaviour {

	void OnCollisionEnter(Collision col){
		if(col.transform.tag == "Player"){
			LevelManager.Agent.EnableParticles(true);
			LevelManager.Agent.CanControlVehicle(false);
			if(PlayerCollisions.mInstance.mReachedCheckpoint){
				if(!SaveMeHandler.mInstance.isActive){
					Invoke("SetSaveMe", 2);
				}
			} else {
				Invoke("SetLevelFailed", 3);
			}
			GameProgress.Agent.isTimerON =false;
		}
	}
	
	void SetSaveMe(){
		SaveMeHandler.mInstance.showPopup();
	}
	
	void SetLevelFailed(){
		LevelFailedHandler.mInstance.showPopup();
	}
}
