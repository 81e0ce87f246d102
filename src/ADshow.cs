/*
 * Counts down `time` only while an interstitial has loaded (the static
 * `InterstitialAdmob.TimeStart`), then restores the inspector value and asks `AdmobManager` to
 * show the ad.
 */
using UnityEngine;

public class ADshow : MonoBehaviour
{
    public AdmobManager admobManager;

    public float time;
    float basetime;

    void Start()
    {
        basetime = time;
    }

    public void Update()
    {
        if (InterstitialAdmob.TimeStart)
            time -= Time.deltaTime;

        if(time <= 0)
        {
            time = basetime;
            playAd();
        }
    }
    public void playAd()
    {
        admobManager.showInterstitial();
    }
}
