// Stand-in for the interstitial ad script: a request loads an interstitial while the network is
// reachable, and showing prints whether a loaded one is shown.
using System;
using UnityEngine;

public class GoogleMobileAdsDemoScript : MonoBehaviour
{
    public static GoogleMobileAdsDemoScript mInstance;
    bool loaded;

    void Awake() { mInstance = this; }

    public void RequestInterstitial()
    {
        loaded = loaded || Application.internetReachability != NetworkReachability.NotReachable;
        Console.WriteLine(loaded ? "Interstitial loaded" : "Interstitial request failed: no network");
    }

    public void ShowInterstitial()
    {
        Console.WriteLine(loaded ? "Interstitial shown" : "Interstitial not ready");
    }
}
