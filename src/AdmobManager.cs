/*
 * Spawns the banner prefab and an interstitial loader prefab as children at start, and spawns a
 * fresh loader right after each interstitial is shown.
 */
using UnityEngine;


public class AdmobManager : MonoBehaviour
{
	public GameObject BannerAd;
	public GameObject InterstitialAd;

	public void Start()
	{
		showBanner();
		Instantiate(InterstitialAd, transform);
	}
	
	public void showInterstitial()
	{
		InterstitialAdmob.interstitial.Show();
		Instantiate(InterstitialAd, transform);
	}

	public void showBanner()
    {
		Instantiate(BannerAd, transform);
	}

}
