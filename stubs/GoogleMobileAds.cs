// Stand-in for the Google Mobile Ads plug-in's classes that src/GoogleMobileAds does not hold
// (AdSize, AdRequest, BannerView, InterstitialAd). There is no ad network here: an ad is shown by
// logging it, and an interstitial closes as soon as it is shown.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize();
    }

    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() { return new AdRequest(); }
        }
    }

    public class BannerView
    {
        readonly string adUnitId;
        readonly AdPosition position;

        public BannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
            this.adUnitId = adUnitId;
            this.position = position;
        }

        public void LoadAd(AdRequest request) { Debug.Log("AdMob banner " + adUnitId + " shown at " + position); }
    }

    public class InterstitialAd
    {
        readonly string adUnitId;
        bool loaded;

        public event EventHandler<EventArgs> AdClosed;

        public InterstitialAd(string adUnitId) { this.adUnitId = adUnitId; }

        public void LoadAd(AdRequest request)
        {
            loaded = true;
            Debug.Log("AdMob interstitial " + adUnitId + " loaded");
        }

        public bool IsLoaded() { return loaded; }

        public void Show()
        {
            Debug.Log("AdMob interstitial " + adUnitId + " shown");
            loaded = false;
            if (AdClosed != null) AdClosed(this, EventArgs.Empty);
        }

        public void Destroy()
        {
            loaded = false;
            Debug.Log("AdMob interstitial " + adUnitId + " destroyed");
        }
    }
}
