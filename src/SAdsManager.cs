/*
 * Creates one shared manager on first use, which builds and loads the Google Mobile Ads banner and
 * interstitial and passes their events on to two callbacks. LoadBanner and LoadInterstitial must
 * run before the show methods. Until then the banner methods do nothing, while ShowInterstitial
 * needs an interstitial to exist.
 */
using GoogleMobileAds.Api;

/// <summary>
/// The banner and interstitial ads, one instance for the whole game.
/// </summary>
public class SAdsManager
{
    private const string BannerId = "banner";
    private const string InterstitialId = "interstitial";

    /// <summary>
    /// Set by the first GetInstance call and never replaced after that.
    /// </summary>
    private static SAdsManager m_Instance;

    /// <summary>
    /// Raised when the banner has loaded.
    /// </summary>
    public System.Action m_BannerReady;

    /// <summary>
    /// Raised when the interstitial closes; the next one is loaded first.
    /// </summary>
    public System.Action m_InterstitialClose;

    private BannerView _banner;
    private InterstitialAd _interstitial;

    public static SAdsManager GetInstance()
    {
        if (m_Instance == null)
        {
            m_Instance = new SAdsManager();
        }
        return m_Instance;
    }

    public void LoadBanner(AdPosition position)
    {
        // Each call replaces _banner with a new view, so Show and Hide act only on the latest one.
        _banner = new BannerView(BannerId, AdSize.Banner, position);
        _banner.OnAdLoaded += (sender, args) =>
        {
            if (m_BannerReady != null)
            {
                m_BannerReady();
            }
        };
        _banner.LoadAd(new AdRequest());
    }

    public void ShowBanner()
    {
        if (_banner != null)
        {
            _banner.Show();
        }
    }

    public void HideBanner()
    {
        if (_banner != null)
        {
            _banner.Hide();
        }
    }

    public void LoadInterstitial()
    {
        _interstitial = new InterstitialAd(InterstitialId);
        // The handler is attached to each new ad, so every close leads to another load.
        _interstitial.OnAdClosed += (sender, args) =>
        {
            LoadInterstitial();
            if (m_InterstitialClose != null)
            {
                m_InterstitialClose();
            }
        };
        _interstitial.LoadAd(new AdRequest());
    }

    public bool IsInterstitialLoad()
    {
        // False before the first LoadInterstitial, and while a replacement ad is still loading.
        return _interstitial != null && _interstitial.IsLoaded();
    }

    public void ShowInterstitial()
    {
        // Needs LoadInterstitial to have been called first; callers can check IsInterstitialLoad
        // before showing.
        _interstitial.Show();
    }
}
