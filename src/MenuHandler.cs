/*
 * Shows and hides the main menu. The panel scales to 1 or 0 almost at once, the title slides to
 * its home spot, and the five buttons follow one by one through delayed iTween moves. Closing
 * sends the title off to the right and the buttons off to the left, using the same delays as
 * entry. The leaderboard and achievement handlers pass straight through to
 * GameCenterServicesManager.
 */
using UnityEngine;

public class MenuHandler : MonoBehaviour {

	public static MenuHandler mInstance;

	public GameObject MenuPopup;

	public GameObject mTitleObj,mStartObj,mLeaderboardsObj,mAchievementsObj,mOptionsObj,mAdditionalContentObj;

	void Awake(){
		mInstance=this;
	}

	public void showPopup()
	{
		iTween.ScaleTo(MenuPopup.gameObject, iTween.Hash("x",1, "y",1, "z",1f, "islocal",true,"time",0.01f, "easetype",iTween.EaseType.easeInOutSine));

		// The title starts at once and takes 0.5 s, longer than the buttons.
		iTween.MoveTo(mTitleObj.gameObject, iTween.Hash("position",new Vector3(0,0,0),"islocal",true, "easetype",iTween.EaseType.easeInOutSine,"time",0.5f));


		// Buttons start every 0.2 s, from 0.1 s to 0.9 s, and each takes 0.2 s, so the last one
		// lands at about 1.1 s.
		iTween.MoveTo(mStartObj.gameObject, iTween.Hash("position",new Vector3(0,0,0),"islocal",true, "delay",0.1f, "easetype",iTween.EaseType.easeInOutSine,"time",0.2f));
		iTween.MoveTo(mLeaderboardsObj.gameObject, iTween.Hash("position",new Vector3(0,0,0),"islocal",true, "delay",0.3f, "easetype",iTween.EaseType.easeInOutSine,"time",0.2f));
		iTween.MoveTo(mAchievementsObj.gameObject, iTween.Hash("position",new Vector3(0,0,0),"islocal",true, "delay",0.5f, "easetype",iTween.EaseType.easeInOutSine,"time",0.2f));
		iTween.MoveTo(mOptionsObj.gameObject, iTween.Hash("position",new Vector3(0,0,0),"islocal",true, "delay",0.7f, "easetype",iTween.EaseType.easeInOutSine,"time",0.2f));
		iTween.MoveTo(mAdditionalContentObj.gameObject, iTween.Hash("position",new Vector3(0,0,0),"islocal",true, "delay",0.9f, "easetype",iTween.EaseType.easeInOutSine,"time",0.2f));

	}

	public void ClosePopup()
	{
		iTween.ScaleTo(MenuPopup.gameObject, iTween.Hash("x",0, "y",0, "z",0, "islocal",true,"time",0.01f, "easetype",iTween.EaseType.easeInOutSine));

		// Closing gives separate x and y targets instead of a full position: the title goes to x
		// 1600 and the buttons to x -1024, all with y 0.
		iTween.MoveTo (mTitleObj.gameObject, iTween.Hash ("X", 1600, "y", 0, "islocal", true, "time", 0.2, "delay", 0, "easetype", iTween.EaseType.easeInExpo));

		iTween.MoveTo (mStartObj.gameObject, iTween.Hash ("X", -1024, "y", 0, "islocal",true,"time",0.2, "delay", 0.1f, "easetype", iTween.EaseType.easeInExpo));
		iTween.MoveTo (mLeaderboardsObj.gameObject, iTween.Hash ("X", -1024, "y", 0, "islocal",true,"time",0.2, "delay", 0.3f, "easetype",iTween.EaseType.easeInExpo));
		iTween.MoveTo (mAchievementsObj.gameObject, iTween.Hash ("X", -1024, "y", 0, "islocal",true,"time",0.2, "delay", 0.5f, "easetype",iTween.EaseType.easeInExpo));
		iTween.MoveTo (mOptionsObj.gameObject, iTween.Hash ("X", -1024, "y", 0, "islocal",true,"time",0.2, "delay", 0.7f, "easetype",iTween.EaseType.easeInExpo));
		iTween.MoveTo(mAdditionalContentObj.gameObject, iTween.Hash("X",-1024,"y",0,"islocal",true, "time",0.2, "delay",0.9f, "easetype",iTween.EaseType.easeInExpo));
	}


	/// <summary>
	/// Static calls, so these work without any instance state of this class.
	/// </summary>
	public void OnLeaderboardSelect(){
		GameCenterServicesManager.ShowLeaderboardUI ();
	}

	public void OnAchievementSelect(){
		GameCenterServicesManager.ShowAchievementsUI ();
	}

}
