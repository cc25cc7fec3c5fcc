// Stands in for the Google Mobile Ads service (not rebuilt here): the banner loads on the engine's
// next frame, the interstitial at once; the banner is printed as it shows and hides; a shown
// interstitial closes at once and says so by its event.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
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
