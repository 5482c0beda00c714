/*
 * Calls CommonFunctions' ad, game-service and connectivity functions under a chosen platform and
 * checks the log lines that the Chartboost, AdMob, Unity Ads and game-service classes write. Each
 * test calls Start first, with arguments such as the platform. It then gathers output with Logged
 * around direct calls, or with Run on load, wait and tap steps. Substrings are matched with their
 * newlines, so they also pin the order of the messages.
 */
using ChartboostSDK;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

/// <summary>CommonFunctions' public calls for ads and game services, through the stand-ins.</summary>
public class AdsTests : Game
{
    [Fact]
    public void InitAdsOnAnIPhoneAsksForTheBannerTheInterstitialSignInAndUnityAds()
    {
        Start("--platform", "IPhonePlayer");

        string log = Logged(CommonFunctions.initAds);

        Assert.Contains("admob inited", log);
        Assert.Contains("[AdMob] LoadAd banner YOUR_ADMOB_BANNER_ID", log);
        Assert.Contains("[AdMob] LoadAd interstitial YOUR_ADMOB_INTERSTITIAL_ID", log);
        Assert.Contains("HandleFailedToReceiveAd event received with message: no ad network here", log);
        // Sign-in is tried right after the not-authenticated line, and because Authenticate
        // answers with failure, the error is logged and no success message is.
        Assert.Contains("LeaderBoardCounter = 0\nis Not Autho get auto\n[Game services] Authenticate", log);
        Assert.Contains("Error. = no game service here", log);
        Assert.DoesNotContain("Login Success", log);
        Assert.Contains("[Unity Ads] Initialize YOUR_UNITY_ADS_GAME_ID", log);
        Assert.Contains("[AdMob] Show banner", Logged(CommonFunctions.showBannerAds));
        Assert.Contains("[AdMob] Hide banner", Logged(CommonFunctions.hideBannerAds));
    }

    [Fact]
    public void AdsStartAndShowOnlyOnAnIPhone()
    {
        Start("--platform", "Android");

        // On Android the four calls write nothing at all, not even the messages they write on an
        // iPhone.
        Assert.Equal("", Logged(() =>
        {
            CommonFunctions.initAds();
            CommonFunctions.showBannerAds();
            CommonFunctions.hideBannerAds();
            CommonFunctions.showTurnAds();
        }));
    }

    [Fact]
    public void TurnAdsTakeTurnsChartboostThenAdMob()
    {
        Start("--platform", "IPhonePlayer");

        // The first start from level selection shows a Chartboost interstitial. The second, after
        // going back, only caches one and destroys the earlier AdMob interstitial before loading
        // another. The third shows Chartboost again.
        string first = Run("load levelselection\nwait 2\ntap level1");
        string second = Run("wait 1\ntap buttonback\nwait 2\ntap level1");
        string third = Run("wait 1\ntap buttonback\nwait 2\ntap level1");

        Assert.Contains("[Chartboost] showInterstitial Default\nLoad Full Screen ADS\n[AdMob] LoadAd interstitial", first);
        Assert.Contains("[Chartboost] cacheInterstitial Default\nLoad Full Screen ADS\n[AdMob] Destroy interstitial YOUR_ADMOB_INTERSTITIAL_ID\n[AdMob] LoadAd interstitial", second);
        Assert.DoesNotContain("showInterstitial", second);
        Assert.Contains("[Chartboost] showInterstitial Default", third);
    }

    [Fact]
    public void VideoAdsAskUnityAdsFirstThenChartboost()
    {
        Start();
        // Unity Ads is asked first: ready and finished means Chartboost is never called. Not ready
        // makes the call check Chartboost, find no rewarded video and cache one. Once videoReward
        // is 100, the same call shows one.
        Advertisement.ready = true;
        Advertisement.result = ShowResult.Finished;
        string unity = Logged(CommonFunctions.showVideoAd);
        Assert.Contains("[Unity Ads] Show: Finished\nFinished", unity);
        Assert.DoesNotContain("Chartboost", unity);

        Advertisement.ready = false;
        Assert.Contains("[Chartboost] hasRewardedVideo Default: False\n[Chartboost] cacheRewardedVideo Default", Logged(CommonFunctions.showVideoAd));

        Chartboost.videoReward = 100;
        Assert.Contains("[Chartboost] showRewardedVideo Default", Logged(CommonFunctions.showVideoAd));
    }

    [Theory]
    [InlineData("Android", true)]
    [InlineData("IPhonePlayer", false)]
    public void AFinishReportsTheTotalScoreToTheLeaderboardOnlyOnAndroid(string platform, bool reported)
    {
        // Saved before Start with a TotalScore of 500; crossing the finish on Android reports
        // 1500, so the finish adds 1000 to the saved total.
        Reached(1, "TotalScore=500");
        Start("--platform", platform);
        Run(ToCars + "\ntap playercar00\nwait 8");
        string log = CrossTheFinish();

        Assert.True(carscript.isLevelCleared);
        Assert.Equal(reported, log.Contains("[Game services] ReportScoreWithGlobalID YOUR_LEADERBOARD_ID 1500\n"));
        Assert.Equal(reported, log.Contains("Request to report score to leaderboard with GID ffailed. = YOUR_LEADERBOARD_ID"));
    }

    [Fact]
    public void LeaderboardAndAchievementCallsReachTheGameServicesAndLogTheirRefusal()
    {
        Start();

        string log = Logged(() =>
        {
            CommonFunctions.ShowLeaderboardUIWithGlobalID();
            CommonFunctions.ReportProgressWithAchivementGlobalID("first_win");
            CommonFunctions.ShowAchievementsUI();
        });

        // Each dismissal callback logs its view-closed line and then the refusal error.
        Assert.Contains("[Game services] ShowLeaderboardUIWithGlobalID YOUR_LEADERBOARD_ID TODAY\nLeaderboard view dismissed.\nError. = no game service here", log);
        Assert.Contains("[Game services] ReportProgressWithGlobalID first_win 100", log);
        Assert.Contains("Request to report progress of achievement with GID= {0} failed. = first_win", log);
        Assert.Contains("Achievements view dismissed.\nError= no game service here.", log);
    }

    [Theory]
    [InlineData(NetworkReachability.NotReachable, false)]
    [InlineData(NetworkReachability.ReachableViaCarrierDataNetwork, true)]
    [InlineData(NetworkReachability.ReachableViaLocalAreaNetwork, true)]
    public void InternetCountsAsConnectedOnlyOverCarrierDataOrALocalNetwork(NetworkReachability reachability, bool connected)
    {
        Start();
        // Set after Start; only NotReachable counts as no connection.
        Application.internetReachability = reachability;

        Assert.Equal(connected, CommonFunctions.CheckInternetConnection());
    }
}
