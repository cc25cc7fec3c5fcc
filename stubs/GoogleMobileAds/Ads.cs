// Stands in for the Google Mobile Ads service (not rebuilt here): an ad loads at once, the banner
// printed as it shows and hides, and a shown interstitial closes at once and says so by its event.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public enum AdPosition
    {
        Top,
        Bottom,
    }

    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize();
    }

    public class AdRequest
    {
    }

    public class BannerView
    {
        bool shown;
        public event EventHandler<EventArgs> OnAdLoaded;

        public BannerView(string adUnitId, AdSize adSize, AdPosition position) { }

        public void LoadAd(AdRequest request)
        {
            if (OnAdLoaded != null)
                OnAdLoaded(this, EventArgs.Empty);
        }

        public void Show()
        {
            if (!shown)
                Debug.Log("ad: banner shown");
            shown = true;
        }

        public void Hide()
        {
            if (shown)
                Debug.Log("ad: banner hidden");
            shown = false;
        }
    }

    public class InterstitialAd
    {
        bool loaded;
        public event EventHandler<EventArgs> OnAdClosed;

        public InterstitialAd(string adUnitId) { }

        public void LoadAd(AdRequest request) { loaded = true; }
        public bool IsLoaded() { return loaded; }

        public void Show()
        {
            loaded = false;
            Debug.Log("ad: interstitial shown");
            Debug.Log("ad: interstitial closed");
            if (OnAdClosed != null)
                OnAdClosed(this, EventArgs.Empty);
        }
    }
}
