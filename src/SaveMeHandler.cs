/*
 * Offers a paid respawn after a crash past a checkpoint. showPopup sets the price from how many
 * times the popup has been closed. OnSaveMe charges that many diamonds, or opens the diamond shop
 * if there are too few. Closing the popup raises the count and lets it be shown again after 3
 * seconds.
 */
using UnityEngine;

public class SaveMeHandler : MonoBehaviour {

	public static SaveMeHandler mInstance;
	public GameObject mSavemePopup;
	
	public int SaveMeTimes;
	public GameObject PrimaryButtonObj,SecondaryButtonObj;

	public UnityEngine.UI.Text AdvancedSavemeDiamondsText;

	public bool isActive;
	// Use this for initialization
	void Awake () {
		mInstance = this;
	}

	public void showPopup(){
		if(!isActive){
			isActive =true;
			SetSaveMeDiamonds();
			iTween.ScaleTo (mSavemePopup.gameObject, iTween.Hash ("x", 1, "y", 1, "z", 1f, "islocal", true, "time", 0.01f, "easetype", iTween.EaseType.easeInOutSine));
		}
	}
	
	public void ClosePopup(){
		
		SaveMeTimes ++;
		iTween.ScaleTo(mSavemePopup.gameObject , iTween.Hash("x", 0,"y",0,"z",0f, "islocal",true,"time",0.01f,"easetype",iTween.EaseType.easeInOutSine));
		
		// isActive stays true for these 3 seconds, so crashes in that window schedule no new
		// save-me popup.
		Invoke("AfterClose", 3f);
	}

	void AfterClose(){
		isActive = false;
	}

	void SetSaveMeDiamonds(){
		// The price grows with each close: 2, 3, 5, 10, 15 and 20 diamonds, then 25 from the
		// seventh time on. Only the first offer shows the primary button.
		switch(SaveMeTimes){
		case 0:
			PrimaryButtonObj.SetActive(true);
			SecondaryButtonObj.SetActive(false);
			AdvancedSavemeDiamondsText.text = 2.ToString();
			break;
		case 1:
			PrimaryButtonObj.SetActive(false);
			SecondaryButtonObj.SetActive(true);
			AdvancedSavemeDiamondsText.text = 3.ToString();
			break;
		case 2:
			PrimaryButtonObj.SetActive(false);
			SecondaryButtonObj.SetActive(true);
			AdvancedSavemeDiamondsText.text = 5.ToString();
			break;
		case 3:
			PrimaryButtonObj.SetActive(false);
			SecondaryButtonObj.SetActive(true);
			AdvancedSavemeDiamondsText.text = 10.ToString();
			break;
		case 4:
			PrimaryButtonObj.SetActive(false);
			SecondaryButtonObj.SetActive(true);
			AdvancedSavemeDiamondsText.text = 15.ToString();
			break;
		case 5:
			PrimaryButtonObj.SetActive(false);
			SecondaryButtonObj.SetActive(true);
			AdvancedSavemeDiamondsText.text = 20.ToString();
			break;
		default:
			PrimaryButtonObj.SetActive(false);
			SecondaryButtonObj.SetActive(true);
			AdvancedSavemeDiamondsText.text = 25.ToString();
			break;
		}
	}
	
	
	public void OnSaveMe(){
		// The cost is read back from the label, so the label must hold a plain integer or
		// int.Parse throws.
		int mDemands = int.Parse (AdvancedSavemeDiamondsText.text);
		if(GameData.GetTotalDiamonds() >= mDemands){
			GameData.SetTotalDiamonds(GameData.GetTotalDiamonds() - mDemands);
			LevelManager.Agent.RespawnVehicle();
		} else {
			ShopHandler.mInstance.showPopup("Diamonds");
		}
	}

	public void WatchVideo(){

        UnityAdsManager.mInstance.WatchUnityRewardVideo_Respawn();
    }
}
