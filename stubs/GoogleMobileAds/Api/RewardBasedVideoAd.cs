// Stand-in for the Google Mobile Ads SDK's rewarded video: a load is answered on the next frame, as
// loaded, or as failed when the ad unit id is empty; a loaded video that is shown is watched to its
// end, rewarded and closed.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public class RewardBasedVideoAd
    {
        public static RewardBasedVideoAd Instance { get; internal set; } = new RewardBasedVideoAd();

        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        public event EventHandler<Reward> OnAdRewarded;
        public event EventHandler<EventArgs> OnAdClosed;
        string adUnitId;
        bool loaded;

        public void LoadAd(AdRequest request, string adUnitId)
        {
            Engine.NextFrame(() =>
            {
                this.adUnitId = adUnitId;
                loaded = !string.IsNullOrEmpty(adUnitId);
                if (loaded)
                    OnAdLoaded?.Invoke(this, EventArgs.Empty);
                else
                    OnAdFailedToLoad?.Invoke(this, new AdFailedToLoadEventArgs { Message = "No ad unit id" });
            });
        }

        public bool IsLoaded()
        {
            return loaded;
        }

        public void Show()
        {
            if (!loaded)
                return;
            loaded = false;
            Debug.Log("Rewarded video ad " + adUnitId + " shown");
            OnAdRewarded?.Invoke(this, new Reward());
            OnAdClosed?.Invoke(this, EventArgs.Empty);
        }
    }
}
