/*
 * Shows the leaderboards-not-ready panel by scaling it to 1 almost at once; there is no matching
 * close method here.
 */
using UnityEngine;

public class LeaderboardsNotReadyHandler : MonoBehaviour {

	public static LeaderboardsNotReadyHandler mInstance;

	public GameObject LeaderboardsNotReadyPopup;

	void Awake(){
		mInstance=this;
	}

	public void ShowPopup()
	{
		iTween.ScaleTo(LeaderboardsNotReadyPopup.gameObject, iTween.Hash("x",1, "y",1, "z",1f, "islocal",true,"time",0.01f, "easetype",iTween.EaseType.easeInOutSine));
	}

}
