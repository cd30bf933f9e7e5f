// Stand-in for the Google Mobile Ads plug-in (GoogleMobileAds.Api): no network and no ads drawn.
// LoadAd with an ad unit id loads at once; with an empty one it fails to load. Only the members that src/ calls.
using System;

namespace GoogleMobileAds.Api
{
    public class AdFailedToLoadEventArgs : EventArgs
    {
        public string Message { get; set; }
    }

    public class Reward : EventArgs
    {
    }

    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize();
    }

    public enum AdPosition
    {
        Top
    }

    public enum Gender
    {
        Male
    }

    public class AdRequest
    {
        public class Builder
        {
            public Builder AddTestDevice(string deviceId) { return this; }
            public Builder AddKeyword(string keyword) { return this; }
            public Builder SetGender(Gender gender) { return this; }
            public Builder SetBirthday(DateTime birthday) { return this; }
            public Builder TagForChildDirectedTreatment(bool tag) { return this; }
            public Builder AddExtra(string key, string value) { return this; }
            public AdRequest Build() { return new AdRequest(); }
        }
    }

    /// <summary>
    /// What the three kinds of ad share here: their events, and loading by ad unit id.
    /// </summary>
    public abstract class Ad
    {
        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        public event EventHandler<EventArgs> OnAdOpening;
        public event EventHandler<EventArgs> OnAdClosed;
#pragma warning disable CS0067 // nobody leaves the application here
        public event EventHandler<EventArgs> OnAdLeavingApplication;
#pragma warning restore CS0067
        protected bool loaded;

        public bool IsLoaded()
        {
            return loaded;
        }

        protected void Load(string adUnitId)
        {
            loaded = !string.IsNullOrEmpty(adUnitId);
            if (loaded)
            {
                OnAdLoaded?.Invoke(this, EventArgs.Empty);
            }
            else
            {
                OnAdFailedToLoad?.Invoke(this, new AdFailedToLoadEventArgs { Message = "No ad unit id was given." });
            }
        }

        // Opens a loaded ad, lets the viewer watch it to its end, then closes it.
        protected void Play(Action watched)
        {
            if (!loaded)
            {
                return;
            }
            OnAdOpening?.Invoke(this, EventArgs.Empty);
            watched?.Invoke();
            OnAdClosed?.Invoke(this, EventArgs.Empty);
        }
    }

    public class BannerView : Ad
    {
        readonly string adUnitId;

        public bool IsVisible { get; private set; }

        public BannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
            this.adUnitId = adUnitId;
        }

        public void LoadAd(AdRequest request)
        {
            Load(adUnitId);
        }

        public void Show()
        {
            IsVisible = true;
        }

        public void Hide()
        {
            IsVisible = false;
        }
    }

    public class InterstitialAd : Ad
    {
        readonly string adUnitId;

        public InterstitialAd(string adUnitId)
        {
            this.adUnitId = adUnitId;
        }

        public void LoadAd(AdRequest request)
        {
            Load(adUnitId);
        }

        // An interstitial is shown once.
        public void Show()
        {
            Play(null);
            loaded = false;
        }

        // Nothing native to release here: a destroyed interstitial is no longer loaded.
        public void Destroy()
        {
            loaded = false;
        }
    }

    public class RewardBasedVideoAd : Ad
    {
        // Settable, so that a test can start from a new one.
        public static RewardBasedVideoAd Instance { get; set; } = new RewardBasedVideoAd();

        public event EventHandler<Reward> OnAdRewarded;

        public void LoadAd(AdRequest request, string adUnitId)
        {
            Load(adUnitId);
        }

        public void Show()
        {
            Play(() => OnAdRewarded?.Invoke(this, new Reward()));
        }
    }
}
