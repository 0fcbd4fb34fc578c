/*
 * Exposes a static popup that other code can open by scaling its panel to full size almost
 * instantly with iTween.
 */
using UnityEngine;

public class AchievementsNotReadyHandler : MonoBehaviour {

	public static AchievementsNotReadyHandler mInstance;

	public GameObject AchievementssNotReadyPopup;

	// Use this for initialization
	void Awake () {
		mInstance = this;
	}
	
	public void ShowPopup(){
		iTween.ScaleTo (AchievementssNotReadyPopup.gameObject, iTween.Hash ("x", 1, "y", 1, "z", 1f, "islocal", true, "time", 0.01f, "easetype", iTween.EaseType.easeInOutSine));
	}
}
