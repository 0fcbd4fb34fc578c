/*
 * Drives the coin and diamond labels and the scene changes from the game scene. On start it fills
 * every coin and diamond label from GameData and requests an interstitial ad. Its button handlers
 * load the Menu or Game scene asynchronously while a loading image is shown.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameManager : MonoBehaviour {
    public static GameManager instance;
	public Text[] mDisplayCoins;
	public Text[] mDisplayDiamonds;
    public GameObject loadingImg;
    private AsyncOperation asynAgent;

	public void Awake () {
        instance = this;
    }

    // Use this for initialization
    void Start () {
		UpdateCurrency();
		GoogleMobileAdsDemoScript.mInstance.RequestInterstitial();
	}

	public void UpdateCurrency(){
		for(int i =0; i< mDisplayCoins.Length; i++){
			mDisplayCoins[i].text = "" + GameData.GetTotalCoins();
		}
		
		for(int i =0; i< mDisplayDiamonds.Length; i++){
			mDisplayDiamonds[i].text = "" + GameData.GetTotalDiamonds();
		}
	}

	public void OnHomeScreen(){
		// Time.timeScale persists across scene loads, so it is reset to 1 before leaving.
		Time.timeScale = 1;
		GameMenu.mSelectedMenuScene ="Menu";
		StartCoroutine(LoadSceneAsync("Menu"));

	}

	public void OnRetryLevel(){
		Time.timeScale =1;
        StartCoroutine(LoadSceneAsync("Game"));
    }
	
	
	
	public void OnNextLevel(){
		GameMenu.mSelectedMenuScene ="LevelSelection";
		StartCoroutine(LoadSceneAsync("Menu"));
	}


    IEnumerator LoadSceneAsync(string mScene)
    {
        AsyncOperation operation = SceneManager.LoadSceneAsync(mScene);

        loadingImg.SetActive(true);
        // Yields one frame at a time until loading finishes, and the loading image stays visible
        // meanwhile.
        while (!operation.isDone)
        {
            yield return null;
        }
    }
}
