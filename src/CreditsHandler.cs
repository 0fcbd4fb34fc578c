/*
 * Opens and closes the credits panel by near-instant iTween scaling, and after opening scrolls its
 * content back to the top.
 */
using UnityEngine;

public class CreditsHandler : MonoBehaviour {

	public static CreditsHandler mInstance;

	public GameObject CreditsPopup;

	public GameObject mContent;

	void Awake(){
		mInstance=this;
	}

	public void showPopup()
	{
		iTween.ScaleTo(CreditsPopup.gameObject, iTween.Hash("x",1, "y",1, "z",1f, "islocal",true,"time",0.01f, "easetype",iTween.EaseType.easeInOutSine));
		// Invoke calls the method by its name string, so renaming SetScroller would silently stop
		// the reset.
		Invoke("SetScroller",0.1f);		
	}

	void SetScroller()
	{
		// Keeps the current x and sets only y to 0.
		mContent.GetComponent<RectTransform>().anchoredPosition=new Vector2(mContent.GetComponent<RectTransform>().anchoredPosition.x,0);
	}

	public void ClosePopup()
	{
		iTween.ScaleTo(CreditsPopup.gameObject, iTween.Hash("x",0, "y",0, "z",0, "islocal",true,"time",0.01f, "easetype",iTween.EaseType.easeInOutSine));
	}


}
