// Stands in for the Google Mobile Ads service (not rebuilt here): the banner loads on the engine's
// next frame, the interstitial at once; the banner is printed as it shows and hides; a shown
// interstitial closes at once and says so by its event.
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

        /// <summary>
        /// Raises the loaded event on the next frame, never during the call, as the service does.
        /// </summary>
        public void LoadAd(AdRequest request)
        {
            Engine.Schedule(null, null, () =>
            {
                if (OnAdLoaded != null)
                    OnAdLoaded(this, EventArgs.Empty);
            }, Time.deltaTime, -1);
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
