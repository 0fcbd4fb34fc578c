/*
 * Drives the menu scene. On start it opens the panel named by the static mSelectedMenuScene, fills
 * every coin and diamond label from GameData, and asks the ad script to load an interstitial. It
 * also holds the button handlers that open store and social pages in the browser. Level loading
 * runs as a coroutine that shows a loading image and the interstitial while the Game scene loads.
 * Other scripts reach it through the static agent.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameMenu : MonoBehaviour {

	public static GameMenu agent;

	public Text[] mDisplayCoins;
	public Text[] mDisplayDiamonds;
	public GameObject loadingImg;

	private AsyncOperation asynAgent;
	/// <summary>
	/// Chooses what Start opens: Menu, LevelSelection or Splash. Any other value opens no panel,
	/// but the currency update and ad request still run.
	/// </summary>
	public static string mSelectedMenuScene="Splash";

	void Awake ()
	{	
		// A 4:3 screen gives an aspect of 1.33, below the 1.4 limit, so it gets a wider field of
		// view of 70.
		if(Camera.main.aspect<1.4f)
		{
		    Camera.main.fieldOfView =70f;
		}
		agent = this;
	}



	void Start(){
		switch (mSelectedMenuScene) {
		case "Menu":
			// Only Menu and LevelSelection check the connection here; the splash runs its own
			// check when its message sequence ends.
			InternetConnectionHandler.mInstance.CheckInternetConnection();
			MenuHandler.mInstance.showPopup();
			break;
		case "LevelSelection":
			InternetConnectionHandler.mInstance.CheckInternetConnection();
			LevelSelectionHandler.mInstance.showPopup();
			break;
		case "Splash":
			CustomSplashScreenHandler.mInstance.ShowPopup();
			break;
		}
		UpdateCurrency ();
		GoogleMobileAdsDemoScript.mInstance.RequestInterstitial();

	
	}

	public void UpdateCurrency(){
		for (int i = 0; i < mDisplayCoins.Length; i++) {
			// Concatenating with "" turns the numeric total into the label text. Every label in
			// each array shows the same total.
			mDisplayCoins [i].text = "" + GameData.GetTotalCoins ();
		}
		for (int j = 0; j < mDisplayDiamonds.Length; j++) {
			mDisplayDiamonds [j].text = "" + GameData.GetTotalDiamonds ();
		}
	}

	public void PrimalHunt(){
		// Store pages are chosen per platform. On any other platform, such as the editor, nothing
		// opens.
		if (Application.platform == RuntimePlatform.Android) {
				Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.primalhunt&hl=en");
		} else if (Application.platform == RuntimePlatform.IPhonePlayer) {
				Application.OpenURL ("https://itunes.apple.com/in/app/primal-hunt-rise-of-the-dinosaurs/id1000000001?mt=8");
		} 
	}

	public void AppleShooter(){
		if (Application.platform == RuntimePlatform.Android) {
				Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.appleshooter2017&hl=en");
		} else if (Application.platform == RuntimePlatform.IPhonePlayer) {
				Application.OpenURL ("https://itunes.apple.com/in/app/apple-shooter-2017/id1000000002?mt=8");
		} 
	}

	public void DemolitionDerby(){
		Application.OpenURL ("https://www.facebook.com/examplestudio");

	}

	public void WebsiteLink(){
		Application.OpenURL ("http://studio.example/index.html");
	}

	public void FacebookLink(){
		Application.OpenURL ("https://www.facebook.com/examplestudio");
	}

	public void YoutubeLink(){
		Application.OpenURL ("https://www.youtube.com/channel/YOUR_CHANNEL_ID");
	}

	public void TwitterLink(){
		Application.OpenURL ("https://twitter.com/ExampleStudio");
	}

	public void GPlusLink(){
		Application.OpenURL ("https://plus.google.com/000000000000000000000");
	}

	public void LinkedInLink(){
		Application.OpenURL ("https://www.linkedin.com/company/example-studio");
	}

	public void LikeTrailCrew(){
		if (Application.platform == RuntimePlatform.Android) {
				Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.trailscrew&hl=en");
		} else if (Application.platform == RuntimePlatform.IPhonePlayer) {
				Application.OpenURL ("https://itunes.apple.com/us/app/trails-crew/id1000000003?ls=1&mt=8");
		} 
	}

	public void LikeNorletor(){
		Application.OpenURL ("https://www.facebook.com/examplestudio");
	}

	public void MoreGames(){
		Application.OpenURL ("https://itunes.apple.com/us/developer/example-studio/id1000000000");
	}


	/// <summary>
	/// Runs as a coroutine on this object, so the object must be active when a level is picked.
	/// </summary>
	public void OnLoadLevel(){
		StartCoroutine(LoadSceneAsync("Game"));
	}

	IEnumerator LoadSceneAsync(string mScene){
		AsyncOperation operation=SceneManager.LoadSceneAsync(mScene);
		// The loading image and ad appear after the load has started, so they show while the scene
		// loads.
		loadingImg.SetActive(true);
		GoogleMobileAdsDemoScript.mInstance.ShowInterstitial();
		// The loop only waits; once the new scene replaces this one, this object and its coroutine
		// are gone.
		while(!operation.isDone){
			yield return null;
		}
	}

}
