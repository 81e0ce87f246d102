/*
 * Initializes the ads SDK with `AppID`, then creates a smart-size banner anchored to the top of
 * the screen, loads a default request into it and shows it.
 */
using GoogleMobileAds.Api;
using UnityEngine;

public class BannerAdmob : MonoBehaviour
{
    public string AppID;
    public string BannerAdUnitID;
    BannerView bannerView;

    void Start()
    {
        MobileAds.Initialize(AppID);
        RequestBanner();
    }

    public void RequestBanner()
    {
            bannerView = new BannerView(BannerAdUnitID, AdSize.SmartBanner, AdPosition.Top);

            AdRequest request = new AdRequest.Builder().Build();

            bannerView.LoadAd(request);
            bannerView.Show();    
    }
}
