/*
 * Controls the shop popup and its three tabs: Coins, Diamonds and Packages. Start selects the
 * Coins tab. The string overload of showPopup switches tab before scaling the popup in, while the
 * plain overload keeps the last tab, and isActive tracks whether the popup is open.
 */
using UnityEngine;

public class ShopHandler : MonoBehaviour {

	public static ShopHandler mInstance;
	public GameObject mShopPopup;
	public GameObject CoinContent,DiamondContent;
	public GameObject mCoinsButton,mDiamondsButton,mPackagesButton;
	public Texture mNormalTex,mHighlightedTex;
	public GameObject mCoinItems,mDiamondItems,mPackageItems;

	public bool isActive;
	void Awake () {
		mInstance = this;
	}
	
	
	void Start () {
		SetShopType("Coins");
	}
	
	public void showPopup(){
		iTween.ScaleTo (mShopPopup.gameObject, iTween.Hash ("x", 1, "y", 1, "z", 1f, "islocal", true, "time", 0.01f, "easetype", iTween.EaseType.easeInOutSine));
		isActive = true;
	}

	public void showPopup(string mType){
		SetShopType(mType);
		iTween.ScaleTo (mShopPopup.gameObject, iTween.Hash ("x", 1, "y", 1, "z", 1f, "islocal", true, "time", 0.01f, "easetype", iTween.EaseType.easeInOutSine));
		isActive = true;
	}

	void SetShopType(string mType){
		// An unrecognized tab name matches no case and leaves the buttons and item lists
		// unchanged.
		switch(mType){
		case "Coins":
			// The selected tab's button gets mHighlightedTex and the other two get mNormalTex.
			mCoinsButton.GetComponent<UnityEngine.UI.RawImage>().texture = mHighlightedTex;
			mDiamondsButton.GetComponent<UnityEngine.UI.RawImage>().texture =  mNormalTex;
			mPackagesButton.GetComponent<UnityEngine.UI.RawImage>().texture =  mNormalTex;
			
			mCoinItems.SetActive(true);
			mDiamondItems.SetActive(false);
			mPackageItems.SetActive(false);
			// Resets the list's horizontal scroll to x 0 while keeping its y, so the tab opens at
			// its start.
			CoinContent.GetComponent<RectTransform>().anchoredPosition = new Vector2(0,CoinContent.GetComponent<RectTransform>().anchoredPosition.y);
			break;
		case "Diamonds":
			mCoinsButton.GetComponent<UnityEngine.UI.RawImage>().texture = mNormalTex;
			mDiamondsButton.GetComponent<UnityEngine.UI.RawImage>().texture =  mHighlightedTex;
			mPackagesButton.GetComponent<UnityEngine.UI.RawImage>().texture =  mNormalTex;
			
			mCoinItems.SetActive(false);
			mDiamondItems.SetActive(true);
			mPackageItems.SetActive(false);
			DiamondContent.GetComponent<RectTransform>().anchoredPosition = new Vector2(0,DiamondContent.GetComponent<RectTransform>().anchoredPosition.y);
			break;
		case "Packages":
			mCoinsButton.GetComponent<UnityEngine.UI.RawImage>().texture = mNormalTex;
			mDiamondsButton.GetComponent<UnityEngine.UI.RawImage>().texture =  mNormalTex;
			mPackagesButton.GetComponent<UnityEngine.UI.RawImage>().texture =  mHighlightedTex;
			
			mCoinItems.SetActive(false);
			mDiamondItems.SetActive(false);
			// The Packages tab resets no scroll position.
			mPackageItems.SetActive(true);
			break;
		}
	}
	
	
	public void ClosePopup(){
		isActive = false;
		iTween.ScaleTo(mShopPopup.gameObject , iTween.Hash("x", 0,"y",0,"z",0f, "islocal",true,"time",0.01f,"easetype",iTween.EaseType.easeInOutSine));
	}

}
