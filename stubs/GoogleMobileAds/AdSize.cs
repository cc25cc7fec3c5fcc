// Stands in for the Google Mobile Ads service (not rebuilt here): the banner loads on the engine's
// next frame, the interstitial at once; the banner is printed as it shows and hides; a shown
// interstitial closes at once and says so by its event.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize();
    }
}
