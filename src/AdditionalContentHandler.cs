/*
 * Shows and hides an extra-content panel. The panel is scaled to 1 or 0 almost at once, and its
 * buttons slide in or out one after another through delayed iTween moves. Other scripts reach it
 * through the static mInstance set in Awake; if several instances exist, the last one to wake is
 * the one used.
 */
using UnityEngine;

public class AdditionalContentHandler : MonoBehaviour {

	public static AdditionalContentHandler mInstance;

	public GameObject AdditionalContentPopup;

	/// <summary>
	/// Buttons move between a home local position of (0,0,0) and a rest spot. The first three rest
	/// 276 units below home, and the six social buttons rest 1492 units to the right.
	/// </summary>
	public GameObject mNorletorLikeObj,mMoreGamesObj,mRateObj,mWebsiteObj,mFacebookObj,mTwitterObj,mYoutubeObj,mGPlusObj,mLinkedinObj; 

	void Awake(){
		mInstance=this;
	}

	public void showPopup()
	{
		// A 0.01 s scale is close to instant, so the panel appears at once and only the buttons
		// visibly animate.
		iTween.ScaleTo(AdditionalContentPopup.gameObject, iTween.Hash("x",1, "y",1, "z",1f, "islocal",true,"time",0.01f, "easetype",iTween.EaseType.easeInOutSine));

		// Entry schedule: rate and like start at 0.3 s, more games at 0.5 s, then the social
		// buttons 0.1 s apart from 0.6 s to 1.1 s. Each move takes 0.2 s, so the last button lands
		// at about 1.3 s.
		iTween.MoveTo(mRateObj.gameObject, iTween.Hash("position",new Vector3(0,0,0),"islocal",true, "delay",0.3f, "easetype",iTween.EaseType.easeInOutSine,"time",0.2f));
		iTween.MoveTo(mMoreGamesObj.gameObject, iTween.Hash("position",new Vector3(0,0,0),"islocal",true, "delay",0.5f, "easetype",iTween.EaseType.easeInOutSine,"time",0.2f));
		iTween.MoveTo(mNorletorLikeObj.gameObject, iTween.Hash("position",new Vector3(0,0,0),"islocal",true, "delay",0.3f, "easetype",iTween.EaseType.easeInOutSine,"time",0.2f));
		
		// easeOutElastic makes the social buttons overshoot and settle, unlike the plain ease used
		// for the top three.
		iTween.MoveTo(mWebsiteObj.gameObject, iTween.Hash("position",new Vector3(0,0,0),"islocal",true, "delay",0.6f, "easetype",iTween.EaseType.easeOutElastic,"time",0.2f));
		iTween.MoveTo(mFacebookObj.gameObject, iTween.Hash("position",new Vector3(0,0,0),"islocal",true, "delay",0.7f, "easetype",iTween.EaseType.easeOutElastic,"time",0.2f));
		iTween.MoveTo(mYoutubeObj.gameObject, iTween.Hash("position",new Vector3(0,0,0),"islocal",true, "delay",0.8f, "easetype",iTween.EaseType.easeOutElastic,"time",0.2f));
		iTween.MoveTo(mTwitterObj.gameObject, iTween.Hash("position",new Vector3(0,0,0),"islocal",true, "delay",0.9f, "easetype",iTween.EaseType.easeOutElastic,"time",0.2f));
		iTween.MoveTo(mGPlusObj.gameObject, iTween.Hash("position",new Vector3(0,0,0),"islocal",true, "delay",1f, "easetype",iTween.EaseType.easeOutElastic,"time",0.2f));
		iTween.MoveTo(mLinkedinObj.gameObject, iTween.Hash("position",new Vector3(0,0,0),"islocal",true, "delay",1.1f, "easetype",iTween.EaseType.easeOutElastic,"time",0.2f));
		

	}

	public void ClosePopup()
	{
		// The panel vanishes first. The moves below then return the buttons to their rest spots,
		// so the next showPopup slides them in again from there.
		iTween.ScaleTo(AdditionalContentPopup.gameObject, iTween.Hash("x",0, "y",0, "z",0, "islocal",true,"time",0.01f, "easetype",iTween.EaseType.easeInOutSine));

		// Exit order differs from entry: more games leaves at 0.3 s, rate and like at 0.5 s, and
		// all six social buttons together at 0.8 s.
		iTween.MoveTo(mRateObj.gameObject, iTween.Hash("position",new Vector3(0,-276,0),"islocal",true, "delay",0.5f, "easetype",iTween.EaseType.easeInOutSine,"time",0.2f));
		iTween.MoveTo(mMoreGamesObj.gameObject, iTween.Hash("position",new Vector3(0,-276,0),"islocal",true, "delay",0.3f, "easetype",iTween.EaseType.easeInOutSine,"time",0.2f));
		iTween.MoveTo(mNorletorLikeObj.gameObject, iTween.Hash("position",new Vector3(0,-276,0),"islocal",true, "delay",0.5f, "easetype",iTween.EaseType.easeInOutSine,"time",0.2f));
		
		iTween.MoveTo(mWebsiteObj.gameObject, iTween.Hash("position",new Vector3(1492,0,0),"islocal",true, "delay",0.8f, "easetype",iTween.EaseType.easeInOutSine,"time",0.2f));
		iTween.MoveTo(mFacebookObj.gameObject, iTween.Hash("position",new Vector3(1492,0,0),"islocal",true, "delay",0.8f, "easetype",iTween.EaseType.easeInOutSine,"time",0.2f));
		iTween.MoveTo(mYoutubeObj.gameObject, iTween.Hash("position",new Vector3(1492,0,0),"islocal",true, "delay",0.8f, "easetype",iTween.EaseType.easeInOutSine,"time",0.2f));
		iTween.MoveTo(mTwitterObj.gameObject, iTween.Hash("position",new Vector3(1492,0,0),"islocal",true, "delay",0.8f, "easetype",iTween.EaseType.easeInOutSine,"time",0.2f));
		iTween.MoveTo(mGPlusObj.gameObject, iTween.Hash("position",new Vector3(1492,0,0),"islocal",true, "delay",0.8f, "easetype",iTween.EaseType.easeInOutSine,"time",0.2f));
		iTween.MoveTo(mLinkedinObj.gameObject, iTween.Hash("position",new Vector3(1492,0,0),"islocal",true, "delay",0.8f, "easetype",iTween.EaseType.easeInOutSine,"time",0.2f));
	}


}
