// Stand-in for the Google Mobile Ads SDK's interstitial: a load is answered on the next frame, as
// loaded unless the ad unit id is empty; a loaded ad that is shown is watched to its end and closed;
// a destroyed one is released.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public class InterstitialAd
    {
        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<EventArgs> OnAdClosed;
        string adUnitId;
        bool loaded;

        public InterstitialAd(string adUnitId)
        {
            this.adUnitId = adUnitId;
        }

        public void LoadAd(AdRequest request)
        {
            Engine.NextFrame(() =>
            {
                loaded = !string.IsNullOrEmpty(adUnitId);
                if (loaded)
                    OnAdLoaded?.Invoke(this, EventArgs.Empty);
            });
        }

        public void Show()
        {
            if (!loaded)
                return;
            loaded = false;
            Debug.Log("Interstitial ad " + adUnitId + " shown");
            OnAdClosed?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Releases the ad: it can no longer be shown.
        /// </summary>
        public void Destroy()
        {
            loaded = false;
        }
    }
}
