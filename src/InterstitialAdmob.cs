/*
 * Loads one interstitial into a static field that `AdmobManager` calls `Show` on. When the ad has
 * loaded it sets the static `TimeStart` flag, which lets the `ADshow` countdown run. On close it
 * destroys that ad and its own object.
 */
using GoogleMobileAds.Api;
using System;
using UnityEngine;

public class InterstitialAdmob : MonoBehaviour
{
    public string AppID;
    public string InterstitalAdUnitID;

    public static InterstitialAd interstitial;

    public static bool TimeStart;

    void Start()
    {
        MobileAds.Initialize(AppID);

        interstitial = new InterstitialAd(InterstitalAdUnitID);
        AdRequest request = new AdRequest.Builder().Build();
        interstitial.LoadAd(request);

        // Each new loader clears the flag, so the countdown pauses until this loader's ad has
        // loaded.
        TimeStart = false;

        interstitial.OnAdLoaded += HandleOnAdLoaded;
        interstitial.OnAdClosed += HandleOnAdClosed;
    }

    public void HandleOnAdLoaded(object sender, EventArgs args)
    {
        print("HandleAdLoaded event received");
        TimeStart = true;
    }

    public void HandleOnAdClosed(object sender, EventArgs args)
    {
        print("HandleAdClosed event received");
        // The shown ad and this loader are removed after closing. AdmobManager creates the next one.
        ((InterstitialAd)sender).Destroy();
        Destroy(gameObject);
    }
}
