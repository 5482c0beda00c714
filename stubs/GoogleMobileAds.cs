// Plain stand-in for the AdMob SDK (namespace GoogleMobileAds.Api), an ad service that is not
// rebuilt: there is no ad network here, so every load fails; each call logs what it was asked.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build()
            {
                return new AdRequest();
            }
        }
    }

    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize();
    }

    public enum AdPosition { Bottom }

    public class AdFailedToLoadEventArgs : EventArgs
    {
        public string Message;
    }

    /// <summary>What banners and interstitials share.</summary>
    public abstract class AdView
    {
        public event EventHandler<EventArgs> OnAdLoaded, OnAdOpening, OnAdClosed;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        protected readonly string ad;

        protected AdView(string ad)
        {
            this.ad = ad;
        }

        public void LoadAd(AdRequest request)
        {
            Debug.Log("[AdMob] LoadAd " + ad);
            OnAdFailedToLoad?.Invoke(this, new AdFailedToLoadEventArgs { Message = "no ad network here" });
        }

        public void Show()
        {
            Debug.Log("[AdMob] Show " + ad);
        }

        public void Destroy()
        {
            Debug.Log("[AdMob] Destroy " + ad);
        }
    }

    public class BannerView : AdView
    {
        public BannerView(string adUnitId, AdSize size, AdPosition position) : base("banner " + adUnitId)
        {
        }

        public void Hide()
        {
            Debug.Log("[AdMob] Hide " + ad);
        }
    }

    public class InterstitialAd : AdView
    {
        public InterstitialAd(string adUnitId) : base("interstitial " + adUnitId)
        {
        }

        public bool IsLoaded()
        {
            return false;
        }
    }

    public class RewardBasedVideoAd
    {
    }
}
