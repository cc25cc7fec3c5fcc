// Stands in for the Google Mobile Ads service (not rebuilt here): an ad loads at once; the banner is
// printed as it shows and hides; a shown interstitial closes at once and says so by its event.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public enum AdPosition
    {
        Top,
        Bottom,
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
}
