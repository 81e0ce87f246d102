// Stand-in for the Google Mobile Ads SDK's banner: a load is answered on the next frame, and a
// shown banner that has loaded is written to stdout.
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public class BannerView
    {
        string adUnitId;
        AdSize adSize;
        AdPosition position;
        bool shown;

        public BannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
            this.adUnitId = adUnitId;
            this.adSize = adSize;
            this.position = position;
        }

        public void LoadAd(AdRequest request)
        {
            Engine.NextFrame(() =>
            {
                if (shown && !string.IsNullOrEmpty(adUnitId))
                    Debug.Log("Banner ad " + adUnitId + " shown: " + adSize + " at " + position);
            });
        }

        public void Show()
        {
            shown = true;
        }
    }
}
