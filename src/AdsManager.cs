using UnityEngine;
using UnityEngine.Advertisements;
using GoogleMobileAds.Api;



public class AdsManager : MonoBehaviour
{
    public static string INTERSTITIAL_ID = "ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX";
    public static string BANNER_ID = "ca-app-pub-XXXXXXXXXXXXXXXX/YYYYYYYYYY";
    public static string Native_ID = "ca-app-pub-XXXXXXXXXXXXXXXX/ZZZZZZZZZZ";
    public static string Zone_ID = "rewardedVideo";
    public static int adsCounter = 0;
    public static AdsManager instance;
    public static int count = 2;

    public static bool isShowMenuAd = false;
    public static bool isUnLockLevel = false;
    public static bool isRevive = false;
  
    [SerializeField]
    private bool testMode=false;
    [SerializeField]
    private string androidGameId = "ANDROID_GAME_ID";
    [SerializeField]
    private string iosGameId = "IOS_GAME_ID";
   
    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        RequestInterstitial();
        
        DontDestroyOnLoad(this);

        string gameId = null;

#if UNITY_ANDROID
        gameId = androidGameId;
#elif UNITY_IOS
        gameId = iosGameId;
#endif
        if (Advertisement.isSupported)
        {
            if (!Advertisement.isInitialized)
            {
                Advertisement.Initialize(gameId, testMode);
            }
        }      
    }

    public void RequestBanner()
    {
        AdmobAds.instance.ShowBanner();
    }
    public void RemoveBanner()
    {
        AdmobAds.instance.HideBanner();
    }
    
    public void RequestInterstitial()
    {
        AdmobAds.instance.RequestInterstitial();
    }

    public void ShowRewardedAdd()
    {
        ShowOptions options = new ShowOptions();
        options.resultCallback = HandleShowResult;

        if (Advertisement.IsReady(Zone_ID))
        {
            Advertisement.Show(Zone_ID, options);
        }
        else
        {
            MainMenuManager.Instance.showSubMenu(SubMenuNames.NO_VIDEO_POPUP);
        }
    }
    public bool isAdReady()
    {
        return Advertisement.IsReady(Zone_ID);
    }

    void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                if (AdsManager.isUnLockLevel)
                {
                    LevelSelectionMenuManager.Instance.UnlockLevel();
                }
                else
                {
                    MainMenuManager.Instance.showSubMenu(SubMenuNames.CONGRATS_POPUP);
                }
                break;
            case ShowResult.Skipped:
                Debug.LogWarning("Video was skipped.");
                break;
            case ShowResult.Failed:
                Debug.LogError("Video failed to show.");
                break;
        }
    }
    public void admobRewardedAdCallBack(bool isSucces)
    {
        if (isSucces)
        {
            if (AdsManager.isUnLockLevel)
            {
                LevelSelectionMenuManager.Instance.UnlockLevel();
            }
            else
            {
                MainMenuManager.Instance.showSubMenu(SubMenuNames.CONGRATS_POPUP);
            }
        }
    }

    public bool isMenuAdReadyToShow()
    {
        bool isready = false;
        if (PlayerDataController.Instance.playerData.isNotFirstTime)
        {
            if (Advertisement.IsReady())
            {
                isready = true;
            }
            else if (AdmobAds.instance.IsInterstitialAvailable())
            {
          
                isready = true;
            }
        }
        else
        {
            PlayerDataController.Instance.playerData.isNotFirstTime = true;
            PlayerDataController.Instance.Save();
        }
        return isready;
    }

    public bool isGamePlayAdReadyToShow()
    {
  
        bool isready = false;
       
         if ((count % 2 == 0) && Advertisement.IsReady())
        {
            isready = true;
        }
        else if (AdmobAds.instance.IsInterstitialAvailable())
        {
            isready = true;
        }
       
        return isready;
   
   }

    public void ShowPlacementAd()
    {
       
        if ((count % 2 == 0) && Advertisement.IsReady())
        {
            Advertisement.Show();
        }
        else
        {
            showAdmob();
        }
        count++;
        RemoveBanner();
    }

    public bool ShowPlacementAdForReset()
    {
        bool isready = false;
        if (AdmobAds.instance.IsInterstitialAvailable() || Advertisement.IsReady())
        {
            ShowPlacementAd();
            isready = true;
        }

        return isready;
    }

    public void ShowPauseAd()
    {
        if (Advertisement.IsReady())
        {
            Advertisement.Show();
        }
    }

    public void showChartBoostInterstial()
    {
        if (PlayerDataController.Instance.playerData.isNotFirstTime)
        {
            if (Advertisement.IsReady())
            {
                Advertisement.Show();
            }
            else
            {
                AdmobAds.instance.ShowInterstitial();
            }
        }
        else
        {
            PlayerDataController.Instance.playerData.isNotFirstTime = true;
            PlayerDataController.Instance.Save();
        }
    }

    private void showAdmob()
    {
        if (AdmobAds.instance.IsInterstitialAvailable())
        {
            AdmobAds.instance.ShowInterstitial();
        }
        else
        {
            if (Advertisement.IsReady())
            {
                Advertisement.Show();
            }
        }
    }
}
