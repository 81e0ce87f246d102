/*
 * Loads a Google Mobile Ads rewarded video, reveals RewardedButton once one is ready, adds 2000 to
 * the shared resources when the viewer earns the reward and loads a fresh ad after each close; a
 * failed load destroys this object.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class RewardedVideo : MonoBehaviour
{
    public string AppID;
    public string RewardedID;
    private RewardBasedVideoAd rewardBasedVideo;
    public GameObject RewardedButton;

    // Start is called before the first frame update
    void Start()
    {
        MobileAds.Initialize(AppID);
        // Hidden until HandleRewardBasedVideoLoaded shows it.
        RewardedButton.SetActive(false);
        this.rewardBasedVideo = RewardBasedVideoAd.Instance;

        this.rewardBasedVideo.OnAdLoaded += this.HandleRewardBasedVideoLoaded;
        this.rewardBasedVideo.OnAdFailedToLoad += this.HandleRewardBasedVideoFailedToLoad;
        this.rewardBasedVideo.OnAdRewarded += this.HandleRewardBasedVideoRewarded;
        this.rewardBasedVideo.OnAdClosed += HandleRewardBasedVideoClosed;

        // Requested after the handlers are attached so its outcome reaches them.
        this.RequestRewardBasedVideo();
    }

    // The SDK's instance outlives this object, so its handlers are removed with it.
    void OnDestroy()
    {
        this.rewardBasedVideo.OnAdLoaded -= this.HandleRewardBasedVideoLoaded;
        this.rewardBasedVideo.OnAdFailedToLoad -= this.HandleRewardBasedVideoFailedToLoad;
        this.rewardBasedVideo.OnAdRewarded -= this.HandleRewardBasedVideoRewarded;
        this.rewardBasedVideo.OnAdClosed -= HandleRewardBasedVideoClosed;
    }

    private void RequestRewardBasedVideo()
    {
        AdRequest adRequest = new AdRequest.Builder().Build();
        this.rewardBasedVideo.LoadAd(adRequest, RewardedID);
    }

    public void RewardedAdShow()
    {
        // Does nothing when no ad is loaded, such as while a replacement is still loading after a
        // close.
        if (this.rewardBasedVideo.IsLoaded())
        {
            this.rewardBasedVideo.Show();
        }
    }

    public void HandleRewardBasedVideoLoaded(object sender, System.EventArgs args)
    {
        print("HandleRewardBasedVideoLoaded event received");
        RewardedButton.SetActive(true);
    }

    public void HandleRewardBasedVideoFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        // No retry: destroying the object also runs OnDestroy, which detaches the handlers.
        Destroy(gameObject);
    }

    public void HandleRewardBasedVideoClosed(object sender, System.EventArgs args)
    {
        this.RequestRewardBasedVideo();
    }

    public void HandleRewardBasedVideoRewarded(object sender, Reward args)
    {
        // GameManager's Update saves the new balance to PlayerPrefs on its next frame.
        GameManager.resourcesStatic += 2000;
    }
}
