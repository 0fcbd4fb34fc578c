/*
 * Shows the level-selection panel and, on each opening, hides the lock of every level GameData
 * marks unlocked and lights skull icons for played levels. Picking a level stores it in GameData
 * and asks GameMenu to load the Game scene.
 */
using UnityEngine;

public class LevelSelectionHandler : MonoBehaviour {

	public static LevelSelectionHandler mInstance;

	public GameObject LevelSelectionPopup;

	/// <summary>
	/// mLevelLocks[i] belongs to level i, while mLevelSkulls has one extra leading entry for the
	/// tutorial, so level j uses mLevelSkulls[j+1].
	/// </summary>
	public GameObject[] mLevelLocks;
	public GameObject[] mLevelSkulls;

	void Awake(){
		mInstance=this;
	}

	public void showPopup()
	{
		iTween.ScaleTo(LevelSelectionPopup.gameObject, iTween.Hash("x",1, "y",1, "z",1f, "islocal",true,"time",0.01f, "easetype",iTween.EaseType.easeInOutSine));

		SetLevelLocks ();
		SetLevelSkulls ();


	}

	public void ClosePopup()
	{
		iTween.ScaleTo(LevelSelectionPopup.gameObject, iTween.Hash("x",0, "y",0, "z",0, "islocal",true,"time",0.01f, "easetype",iTween.EaseType.easeInOutSine));
	}


	public void SetLevelLocks(){
		int AvailableLevels = 0;
		for (int i = 0; i < mLevelLocks.Length; i++) {
			if (GameData.GetLevelLock (i) != 0) {
				mLevelLocks [i].SetActive (false);
				AvailableLevels++;
			}
		}
	}

	public void SetLevelSkulls(){
		if (GameData.GetTutorialLevelPlayed () != 0) {
			// A played tutorial always lights all three skulls, so mLevelSkulls[0] needs at least
			// three children.
			for (int i = 0; i < 3; i++) {
				mLevelSkulls [0].gameObject.transform.GetChild (i).gameObject.SetActive (true);
			}
		}

		for (int j = 0; j < mLevelLocks.Length; j++) {
			if (GameData.GetLevelLock (j) != 0) {
				// For example, unlocked level 2 with 2 skulls turns on the first two children of
				// mLevelSkulls[3]. The stored skull count must not exceed that entry's child
				// count.
				for (int k = 0; k < GameData.GetLevelSkulls (j); k++) {
					mLevelSkulls [j + 1].gameObject.transform.GetChild (k).gameObject.SetActive (true);
				}
			}
		}
	}

	public void OnLevelSelect(int levelNo){
		GameData.SetCurrentLevel (levelNo);
		GameMenu.agent.OnLoadLevel ();
	}

}
