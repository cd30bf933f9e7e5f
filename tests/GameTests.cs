/*
 * Checks the ad, menu and save scripts together by building their scene on the stub engine and
 * asserting on what the stubs record: banner visibility, which network's ad text reaches the
 * console, the saved unlocked level count and which menu panels are active. The constructor resets
 * the statics that the engine, the ad stubs and AdsManager keep, gives each test a fresh
 * persistent data folder and redirects the console into a buffer, which Dispose restores. Each
 * test builds the scene with BuildScene, then drives the managers directly and reads the console
 * through TakeConsole, which empties the buffer so that later checks see only new output.
 */
using System;
using System.IO;
using System.Linq;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

// One class, so that the tests, which share the engine's and the scripts' statics, run one at a time.
public class GameTests : IDisposable
{
    const string InterstitialShown = "HandleInterstitialOpened event received";
    const string UnityAdShown = "Unity Ads shows an ad";

    readonly TextWriter consoleOut = Console.Out;
    readonly StringWriter console = new StringWriter();
    AdmobAds admob;
    AdsManager manager;
    MainMenuManager mainMenu;

    public GameTests()
    {
        Engine.Reset();
        // A new temporary folder per test, so PlayerDataController's Awake finds no playerData.xml
        // left by an earlier test.
        Application.persistentDataPath = Directory.CreateTempSubdirectory().FullName;
        Advertisement.isInitialized = false;
        Advertisement.hasAds = true;
        Advertisement.viewerResult = ShowResult.Finished;
        RewardBasedVideoAd.Instance = new RewardBasedVideoAd();
        // GameplayAdsTurnBetweenTheNetworks expects this to read 4 after two ShowPlacementAd
        // calls, and to stay 4 when no ad could be shown.
        AdsManager.count = 2;
        AdsManager.isUnLockLevel = false;
        // Console output is how the tests see ads shown: the Unity Ads stub logs through
        // Debug.Log, which writes to Console.
        Console.SetOut(console);
    }

    public void Dispose()
    {
        Console.SetOut(consoleOut);
    }

    // The ad and menu objects of the example's scene, after their first frame. Both panels start shown,
    // so that showSubMenu's hiding of the other one shows too.
    void BuildScene()
    {
        GameObject ads = new GameObject();
        admob = ads.AddComponent<AdmobAds>();
        admob.androidBanner = "banner";
        admob.androidInterstitial = "interstitial";
        admob.androidVideoAd = "video";
        manager = ads.AddComponent<AdsManager>();
        GameObject menu = new GameObject();
        mainMenu = menu.AddComponent<MainMenuManager>();
        mainMenu.subMenus = new[] { new GameObject(), new GameObject() };
        menu.AddComponent<LevelSelectionMenuManager>();
        menu.AddComponent<PlayerDataController>();
        menu.AddComponent<BackController>();
        // One frame, so that every behaviour's Start has run before a test acts.
        Engine.PlayFrame(0.02f);
    }

    string TakeConsole()
    {
        string text = console.ToString();
        // Clearing the builder empties the buffer while the redirected Console keeps writing to
        // the same StringWriter.
        console.GetStringBuilder().Clear();
        return text;
    }

    bool[] PanelsShown()
    {
        return mainMenu.subMenus.Select(panel => panel.activeSelf).ToArray();
    }

    // The player's data as a new launch loads it.
    static PlayerData LoadPlayerData()
    {
        // AddComponent sends Awake at once, so the controller has already read the file and made
        // itself PlayerDataController.Instance.
        return new GameObject().AddComponent<PlayerDataController>().playerData;
    }

    void NoAdmobInterstitial()
    {
        // An empty ad unit id makes the stub's load fail, so no interstitial is loaded afterwards.
        admob.androidInterstitial = "";
        admob.RequestInterstitial();
    }

    void AssertRewarded(bool unlockLevel)
    {
        Assert.Equal(unlockLevel ? 2 : 1, LoadPlayerData().unlockedLevels);
        // Expects the saved count to rise from the default 1 to 2 only when unlocking,
        // CONGRATS_POPUP at index 1 shown, and NO_VIDEO_POPUP at index 0 still shown exactly when
        // unlocking.
        Assert.Equal(new[] { unlockLevel, true }, PanelsShown());
    }

    [Fact]
    public void BannerLoadsAtStartAndIsHiddenAndShownAgain()
    {
        BuildScene();
        Assert.True(admob.bannerView.IsLoaded());
        Assert.True(admob.bannerView.IsVisible);
        Assert.DoesNotContain("HandleAdOpened", TakeConsole());
        manager.RemoveBanner();
        Assert.False(admob.bannerView.IsVisible);
        manager.RequestBanner();
        Assert.True(admob.bannerView.IsVisible);
    }

    [Fact]
    public void InterstitialIsShownAndTheNextOneLoaded()
    {
        BuildScene();
        Assert.True(admob.IsInterstitialAvailable());
        admob.ShowInterstitial();
        Assert.Contains(InterstitialShown, TakeConsole());
        Assert.True(admob.IsInterstitialAvailable());

        NoAdmobInterstitial();
        Assert.False(admob.IsInterstitialAvailable());
        admob.ShowInterstitial();
        Assert.DoesNotContain(InterstitialShown, TakeConsole());
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void AdmobRewardedVideoRewardsThePlayer(bool unlockLevel)
    {
        BuildScene();
        AdsManager.isUnLockLevel = unlockLevel;
        // Requested twice, as a second video in a session is: one watched video still pays once.
        admob.RequestVideoAd();
        admob.RequestVideoAd();
        Assert.True(admob.IsVideoAvailable());
        admob.showVideoAd();
        AssertRewarded(unlockLevel);
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void UnityRewardedVideoRewardsAFinishedView(bool unlockLevel)
    {
        BuildScene();
        Assert.True(Advertisement.isInitialized);
        AdsManager.isUnLockLevel = unlockLevel;
        manager.ShowRewardedAdd();
        AssertRewarded(unlockLevel);
    }

    [Fact]
    public void UnityRewardedVideoGivesNoRewardWhenSkippedOrMissing()
    {
        BuildScene();
        Advertisement.viewerResult = ShowResult.Skipped;
        manager.ShowRewardedAdd();
        // A skipped view leaves both panels as BuildScene left them and saves no unlocked level.
        Assert.Equal(new[] { true, true }, PanelsShown());
        Assert.Equal(1, LoadPlayerData().unlockedLevels);

        Advertisement.hasAds = false;
        manager.ShowRewardedAdd();
        // showSubMenu(NO_VIDEO_POPUP) sets index 0 active and index 1 inactive, giving {true,
        // false}.
        Assert.Equal(new[] { true, false }, PanelsShown());
    }

    [Fact]
    public void MenuAdsStartWithTheSecondLaunch()
    {
        BuildScene();
        Assert.False(manager.isMenuAdReadyToShow());
        Assert.True(LoadPlayerData().isNotFirstTime);

        // The controller made next becomes PlayerDataController.Instance with default data,
        // isNotFirstTime false, so the menu ad that follows is asked for as on a first launch.
        Application.persistentDataPath = Directory.CreateTempSubdirectory().FullName;
        LoadPlayerData();
        TakeConsole();
        manager.showChartBoostInterstial();
        string shown = TakeConsole();
        Assert.DoesNotContain(UnityAdShown, shown);
        Assert.DoesNotContain(InterstitialShown, shown);
        Assert.True(LoadPlayerData().isNotFirstTime);

        Assert.True(manager.isMenuAdReadyToShow());
        manager.showChartBoostInterstial();
        Assert.Contains(UnityAdShown, TakeConsole());

        // With Unity Ads out of ads, the menu ad is expected to come from the AdMob interstitial
        // instead.
        Advertisement.hasAds = false;
        Assert.True(manager.isMenuAdReadyToShow());
        manager.showChartBoostInterstial();
        Assert.Contains(InterstitialShown, TakeConsole());

        NoAdmobInterstitial();
        Assert.False(manager.isMenuAdReadyToShow());
    }

    [Fact]
    public void GameplayAdsTurnBetweenTheNetworks()
    {
        BuildScene();
        Assert.True(manager.isGamePlayAdReadyToShow());
        TakeConsole();
        manager.ShowPlacementAd();
        string shown = TakeConsole();
        Assert.Contains(UnityAdShown, shown);
        Assert.DoesNotContain(InterstitialShown, shown);
        Assert.False(admob.bannerView.IsVisible);

        manager.ShowPlacementAd();
        shown = TakeConsole();
        Assert.Contains(InterstitialShown, shown);
        Assert.DoesNotContain(UnityAdShown, shown);
        // Two placement ads shown take the count from the constructor's 2 to 4.
        Assert.Equal(4, AdsManager.count);

        manager.ShowPauseAd();
        Assert.Contains(UnityAdShown, TakeConsole());

        Advertisement.hasAds = false;
        NoAdmobInterstitial();
        Assert.False(manager.isGamePlayAdReadyToShow());
        // With neither network ready, nothing is shown and the count is expected to stay
        // unchanged.
        Assert.False(manager.ShowPlacementAdForReset());
        Assert.Equal(4, AdsManager.count);
    }

    [Fact]
    public void BackKeyHidesTheBannerAndLoadsTheMenu()
    {
        BuildScene();
        Assert.Null(Application.loadedLevelName);
        // The key counts only in this frame; PlayFrame clears it afterwards.
        Engine.PlayFrame(0.02f, KeyCode.Escape);
        Assert.False(admob.bannerView.IsVisible);
        Assert.Equal("UIScene", Application.loadedLevelName);
    }

    [Fact]
    public void ScrollUvMovesItsRenderersOffsetByRateTimesDeltaTime()
    {
        GameObject road = new GameObject();
        Material material = road.AddComponent<Renderer>().material;
        road.AddComponent<scrollUv>().uvAnimationRate = new Vector2(1f, 0.5f);
        Engine.PlayFrame(0.25f);
        Engine.PlayFrame(0.25f);
        // Each frame adds rate times deltaTime: (1, 0.5) × 0.25 = (0.25, 0.125), twice gives (0.5,
        // 0.25), all exact in float.
        Assert.Equal(new Vector2(0.5f, 0.25f), material.GetTextureOffset("_MainTex"));
    }
}
