using UnityEngine;

public class ShowAd : MonoBehaviour {

	// Use this for initialization
	void Start () {
        // Start runs once per instance, so each new instance requests one interstitial.
        GoogleMobileAdsDemoScript.mInstance.ShowInterstitial();
	}

}
