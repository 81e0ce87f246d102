using UnityEngine;
using Xunit;

public class AdTests : SceneTest
{
    [Fact]
    public void AdmobManagerStartsASmartBannerAtTheTop()
    {
        // The banner starts on the second frame and its load is answered on the third.
        Assert.Contains("Banner ad test-banner shown: SmartBanner at Top", Printed(() => Play(3)));
        Assert.Single(Scene.Find("BannerAd(Clone)"));
    }

    [Fact]
    public void InterstitialShowsOnItsTimerOnceLoadedAndANewLoaderFollows()
    {
        // The loader starts on the second frame and its load is answered on the third.
        Play(2);
        Assert.Equal(5, scene.adShow.time);
        GameObject loader = Assert.Single(Scene.Find("InterstitialAd(Clone)"));

        Play(1);
        Assert.Equal(4.75f, scene.adShow.time);
        string printed = Printed(() => Play(19));
        Assert.Contains("Interstitial ad test-interstitial shown", printed);
        Assert.DoesNotContain(loader, Engine.objects);
        Assert.Equal(5, scene.adShow.time);

        // The new loader waits for its own load before the timer runs again.
        Play(1);
        Assert.False(InterstitialAdmob.TimeStart);
        Play(1);
        Assert.True(InterstitialAdmob.TimeStart);
        Assert.Single(Scene.Find("InterstitialAd(Clone)"));
    }

    [Fact]
    public void RewardedVideoPaysOnlyOnceLoadedAndLoadsTheNext()
    {
        Play(1);
        Assert.False(scene.rewardedVideo.RewardedButton.activeSelf);
        scene.rewardedVideo.RewardedAdShow();
        Assert.Equal(0, GameManager.resourcesStatic);

        Play(1);
        Assert.True(scene.rewardedVideo.RewardedButton.activeSelf);
        scene.rewardedVideo.RewardedAdShow();
        scene.rewardedVideo.RewardedAdShow();
        Assert.Equal(2000, GameManager.resourcesStatic);

        Play(1);
        scene.rewardedVideo.RewardedAdShow();
        Assert.Equal(4000, GameManager.resourcesStatic);
    }

    [Fact]
    public void AFailedRewardedLoadRemovesTheRewardedVideo()
    {
        scene.rewardedVideo.RewardedID = "";
        Play(2);
        Assert.DoesNotContain(scene.rewardedVideo.gameObject, Engine.objects);
        Assert.False(scene.rewardedVideo.RewardedButton.activeSelf);

        // A new one on the same SDK instance pays once: the removed one no longer listens.
        RewardedVideo next = new GameObject("RewardedVideo").AddComponent<RewardedVideo>();
        next.RewardedID = "test-rewarded";
        next.RewardedButton = new GameObject("RewardedButton");
        Play(2);
        next.RewardedAdShow();
        Assert.Equal(2000, GameManager.resourcesStatic);
        Assert.False(scene.rewardedVideo.RewardedButton.activeSelf);
    }

    [Fact]
    public void UrlBannerShowsTheDownloadedImageAtItsSizeAndOpensItsLink()
    {
        Play(2);
        Assert.Equal(320, scene.urlBanner.img.texture.width);
        Assert.Equal(new Vector2(320, 50), scene.urlBanner.img.sizeDelta);

        scene.urlBanner.closeAD();
        Assert.False(scene.urlBanner.gameObject.activeSelf);
        Assert.Contains("https://example.com/", Printed(scene.urlBanner.OpenURL));
    }
}
