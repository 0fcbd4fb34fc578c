/*
 * Shows a splash panel with the app version and cycles its loading messages, one per second. After
 * the last message it checks the network, and only when that check returns false does it hide
 * itself and open the main menu through MenuHandler.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class CustomSplashScreenHandler : MonoBehaviour {

	public static CustomSplashScreenHandler mInstance;

	public GameObject SpashScreenPopup;

	public Text mInfo;

	public Text mVersion;


	/// <summary>
	/// Six messages at one second each make the sequence last about six seconds before the network
	/// check.
	/// </summary>
	string[] mInfoText={
			"Loading...",
			"Connecting to Game Services",
			"Preparing vehicles",
			"Building obstacles & reality-bended trail designs",
			"Loading game configuration",
			"Detecting network connection",
		};



	void Awake(){
		mInstance=this;
	}

	public void ShowPopup()
	{
		iTween.ScaleTo(SpashScreenPopup.gameObject, iTween.Hash("x",1, "y",1, "z",1f, "islocal",true,"time",0.01f, "easetype",iTween.EaseType.easeInOutSine));

		StartCoroutine(InfoSequence());

		mVersion.text="v "+Application.version;

	}

	IEnumerator InfoSequence()
	{
		for(int i=0;i<mInfoText.Length;i++)
		{
			mInfo.text=mInfoText[i];
			yield return new WaitForSeconds(1f);
		}

		// On a true result this coroutine simply ends and leaves the splash panel shown.
		if(!InternetConnectionHandler.mInstance.CheckInternetConnection()){
			EnableMainMenu();
		}

		
	}

	void EnableMainMenu()
	{
		iTween.ScaleTo(SpashScreenPopup.gameObject, iTween.Hash("x",0, "y",0, "z",0.0f, "islocal",true,"time",0.01f, "easetype",iTween.EaseType.easeInOutSine));
		StopCoroutine(InfoSequence());
		MenuHandler.mInstance.showPopup();
	}

}
