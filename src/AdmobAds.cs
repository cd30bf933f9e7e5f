using UnityEngine;
using System;
using GoogleMobileAds.Api;

public class AdmobAds : MonoBehaviour
{
    public BannerView bannerView;
    InterstitialAd interstitial;
    private RewardBasedVideoAd rewardBasedVideo;
    public string androidBanner;
    public string iOSBanner;
    public string androidInterstitial;
    public string iOSInterstitial;
    public string androidVideoAd;
    public string iOSVideoAd;

    public static AdmobAds instance;

    void Awake()
    {
        instance = this;
        DontDestroyOnLoad(this.gameObject);
    }
    // Use this for initialization
    void Start()
    {
        RequestBanner();
        RequestInterstitial();
        ShowBanner();
    }

    #region BANNER

    public void RequestBanner()
    {
        #if UNITY_ANDROID
        string adUnitId = androidBanner;
        #elif UNITY_IPHONE
        string adUnitId = iOSBanner;
        #else
            string adUnitId = AdsManager.BANNER_ID;
        #endif
        // Create a 320x50 banner at the top of the screen.
        bannerView = new BannerView(adUnitId, AdSize.Banner, AdPosition.Top);
        // Called when an ad request has successfully loaded.
        this.bannerView.OnAdLoaded += new EventHandler<EventArgs>(HandleAdLoaded);
        // Called when an ad request failed to load.
        this.bannerView.OnAdFailedToLoad += new EventHandler<AdFailedToLoadEventArgs>(HandleAdFailedToLoad);
        // Called when an ad is clicked.
        this.bannerView.OnAdOpening += new EventHandler<EventArgs>(HandleAdOpened);
        // Called when the user returns from the app after an ad click.
        this.bannerView.OnAdClosed += new EventHandler<EventArgs>(HandleAdClosed);
        // Called when the ad click caused the user to leave the application.
        this.bannerView.OnAdLeavingApplication += new EventHandler<EventArgs>(HandleAdLeftApplication);
        // Create an empty ad request.
        AdRequest request = new AdRequest.Builder().Build();
        // Load the banner with the request.
        bannerView.LoadAd(request);
    }
    #endregion


    #region INTERSTITIAL
    public void RequestInterstitial()
    {

        #if UNITY_ANDROID
        string adUnitId = androidInterstitial;
        #elif UNITY_IPHONE
          string adUnitId = iOSInterstitial;
        #else
            string adUnitId = "unexpected_platform";
        #endif

        // The interstitial before this one is done with: release it.
        if (interstitial != null)
        {
            interstitial.Destroy();
        }
        interstitial = new InterstitialAd(adUnitId);

        // Called when an ad request has successfully loaded.
        this.interstitial.OnAdLoaded += new EventHandler<EventArgs>(HandleInterstitialLoaded);
        // Called when an ad request failed to load.
        this.interstitial.OnAdFailedToLoad += new EventHandler<AdFailedToLoadEventArgs>(HandleInterstitialFailedToLoad);
        // Called when an ad is shown.
        this.interstitial.OnAdOpening += new EventHandler<EventArgs>(HandleInterstitialOpened);
        // Called when the user returns from the app after an ad click.
        this.interstitial.OnAdClosed += new EventHandler<EventArgs>(HandleInterstitialClosed);
        // Called when the ad click caused the user to leave the application.
        this.interstitial.OnAdLeavingApplication += new EventHandler<EventArgs>(HandleInterstitialLeftApplication);

        // Create an empty ad request.
        AdRequest request = new AdRequest.Builder().Build();
        // Load the interstitial with the request.
        interstitial.LoadAd(request);
    }
    #endregion

    #region VIDEO_AD
    public void RequestVideoAd()
    {

#if UNITY_ANDROID
        string adUnitId = androidVideoAd;
#elif UNITY_IPHONE
          string adUnitId = iOSVideoAd;
#else
            string adUnitId = "unexpected_platform";
#endif

        // The video ad is one for the whole app: its handlers are added with the first request only.
        if (rewardBasedVideo == null)
        {
            rewardBasedVideo = RewardBasedVideoAd.Instance;
            // Called when an ad request has successfully loaded.
            rewardBasedVideo.OnAdLoaded += (sender, args) => HandleVideoAdLoaded(sender, args);
            // Called when an ad request failed to load.
            rewardBasedVideo.OnAdFailedToLoad += HandleAdFailedToLoad;
            // Called when an ad is shown.
            rewardBasedVideo.OnAdOpening += HandleAdOpened;
            // Called when the ad is closed.
            rewardBasedVideo.OnAdClosed += (sender, args) => HandleVideoAdClosed(sender, args);
            // Called when the ad click caused the user to leave the application.
            rewardBasedVideo.OnAdLeavingApplication += HandleAdLeftApplication;
            // Called when the user should be rewarded for watching a video.
            rewardBasedVideo.OnAdRewarded += (sender, args) => HandleRewardBasedVideoRewarded(sender, args);
        }
        // Create an empty ad request.
        AdRequest request = new AdRequest.Builder().AddTestDevice("TEST_DEVICE_ID") .Build();
        // Load the rewarded video ad with the request.
        rewardBasedVideo.LoadAd(request, adUnitId);
    }

    // Returns an ad request with custom ad targeting.
    private AdRequest createAdRequest()
    {
        return new AdRequest.Builder()
                .AddTestDevice("SIMULATOR")
                .AddTestDevice("TEST_DEVICE_ID")
                .AddKeyword("game")
                .SetGender(Gender.Male)
                .SetBirthday(new DateTime(1985, 1, 1))
                .TagForChildDirectedTreatment(false)
                .AddExtra("color_bg", "9B30FF")
                .Build();
    }



    public bool IsInterstitialAvailable()
    {
        return interstitial.IsLoaded();
    }

    public bool IsVideoAvailable()
    {
        return rewardBasedVideo.IsLoaded();
    }

    public void showVideoAd()
    {
        rewardBasedVideo.Show();
    }

    #endregion
    #region EXTERNAL_METHODS
    public void ShowInterstitial()
    {
        if (interstitial.IsLoaded())
        {
            interstitial.Show();
        }
        else
        {
            print("Interstitial is not ready yet.");
        }
        RequestInterstitial();
    }
    public void ShowBanner()
    {
        bannerView.Show();
    }

    public void HideBanner()
    {
        if (bannerView != null)
        {
            bannerView.Hide();
        }
    }

    #endregion
    #region BANNER_CALL_BACKS
    public void HandleAdLoaded(object sender, EventArgs args)
    {
        print("HandleAdLoaded event received.");
    }

    public void HandleAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        print("HandleFailedToReceiveAd event received with message: "
                            + args.Message);
    }

    public void HandleAdOpened(object sender, EventArgs args)
    {
        print("HandleAdOpened event received");
    }

    void HandleAdClosing(object sender, EventArgs args)
    {
        print("HandleAdClosing event received");
    }

    public void HandleAdClosed(object sender, EventArgs args)
    {
        print("HandleAdClosed event received");
    }

    public void HandleAdLeftApplication(object sender, EventArgs args)
    {
        print("HandleAdLeftApplication event received");
    }
    #endregion
    #region INTERSTITIAL_CALL_BACKS
    public void HandleInterstitialLoaded(object sender, EventArgs args)
    {
        print("HandleInterstitialLoaded event received.");
    }

    public void HandleInterstitialFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {

        print("HandleInterstitialFailedToLoad event received with message: "
                            + args.Message);
    }

    public void HandleInterstitialOpened(object sender, EventArgs args)
    {
        print("HandleInterstitialOpened event received");
    }

    void HandleInterstitialClosing(object sender, EventArgs args)
    {
        print("HandleInterstitialClosing event received");
    }

    public void HandleInterstitialClosed(object sender, EventArgs args)
    {
        print("HandleInterstitialClosed event received");
    }

    public void HandleInterstitialLeftApplication(object sender, EventArgs args)
    {
        print("HandleInterstitialLeftApplication event received");
    }
    #endregion

    #region VIDEO_ADS
    public void HandleVideoAdLoaded(object sender, EventArgs args)
    {
        print("HandleVideoAdLoaded event received.");
    }

    public void HandleRewardBasedVideoRewarded(object sender, Reward args)
    {
    
        AdsManager.instance.admobRewardedAdCallBack(true);
        print("User rewarded with: ");
         
    }
    public void HandleVideoAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        print("HandleVideoAdFailedToLoad event received with message: "
                            + args.Message);
    }

    public void HandleVideoAdOpened(object sender, EventArgs args)
    {
        print("HandleVideoAdOpened event received");
    }

    void HandleVideoAdClosing(object sender, EventArgs args)
    {
        print("HandleVideoAdClosing event received");
    }

    public void HandleVideoAdClosed(object sender, EventArgs args)
    {
        print("HandleVideoAdClosed event received");
    }
    public void HandleVideoAdApplication(object sender, EventArgs args)
    {
        print("HandleVideoAdApplication event received");
    }
    #endregion
}
