/*
 * Main scene controller: it wires page-change events to banner visibility, applies the saved
 * language, loads ads when the game is not bought and maps the Escape key to back navigation.
 * PageChanged is the one place that decides whether the banner is visible; it runs on vertical and
 * horizontal page changes and when a banner finishes loading. ShowInterstitial raises
 * OnIntertitialClosed whether an ad is shown or skipped, so the next step always continues.
 */
using UnityEngine;
using GoogleMobileAds.Api;
using UnityEngine.UI;
using UnityEngine.Events;

public class Main : MonoBehaviour {

    public RootMover Root;
    public PageSnapRect HorizontalRoot;
    public UnityEngine.UI.Button BackActivity;
    public ZToggle LangugeBtn;

    public UnityEvent OnIntertitialClosed;
    public UnityEvent OnGameBought;
    
    bool _mapMode;
    GameObject _introIAPControl;

    void Start () 
    {
        // May be absent; ChangeLanguage checks it for null before translating it.
        _introIAPControl = GameObject.Find("IAPPopups");
               
        // Setup events
        Root.OnCompleted.AddListener(PageChanged);
		HorizontalRoot.EndPageChange += PageChanged;
        
        // The static event and the ad manager's events are unsubscribed in OnDestroy.
        IAPControl.GameIsBought += GameIsBought;

		// Setup Lang		
		ChangeLanguage();
        // The toggle is on for the non-English language, the opposite of m_IsEnglishMode.
        this.LangugeBtn.isOn = SGamePackageSave.GetInstance().m_IsEnglishMode == false;
        this.LangugeBtn.Setup();

		if (!SGamePackageSave.GetInstance ().m_IsGameBought) 
		{
            SAdsManager.GetInstance().LoadBanner(AdPosition.Bottom);
            // A banner that arrives late has its visibility decided by PageChanged according to
            // the current page.
            SAdsManager.GetInstance().m_BannerReady += PageChanged;

            // Preload interstetal
            SAdsManager.GetInstance().LoadInterstitial();
            SAdsManager.GetInstance().m_InterstitialClose += ClosedInterstitial;
		}
    }

    void GameIsBought()
    {
        this.HideBanner();
        
        OnGameBought.Invoke();
    }

    void OnDestroy()
    {
        Root.OnCompleted.RemoveListener(PageChanged);
        IAPControl.GameIsBought -= GameIsBought;
        SAdsManager.GetInstance().m_BannerReady -= PageChanged;
        SAdsManager.GetInstance().m_InterstitialClose -= ClosedInterstitial;
    }

	public void ChangeLanguage()
    {
        // Translation numbers the languages 2 for English and 1 otherwise, unlike the 0/1 block
        // indexes used for the save arrays.
        var lang = SGamePackageSave.GetInstance().m_IsEnglishMode ? 2 : 1;

        Translation.GetInstance().SelectedLanguage = lang;
        Translation.GetInstance().resetLanguage(base.gameObject);

        if (_introIAPControl != null)
        {
            Translation.GetInstance().resetLanguage(_introIAPControl);
        }
    }

    void Update()
    {
        // Backbutton handling
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // Escape works in this order: leave map mode first, quit on the starting page,
            // otherwise step back toward the starting page.
            if (this._mapMode)
            {
                // if we are in map mode rollback to level mode
                Root.ReverseTween((int)RootMover.Directions.DIR_UP);
                this._mapMode = false;
            }
            else if (HorizontalRoot.GetPage() == HorizontalRoot.startingPage)
            {
                // if we are on level mode quit
                SSaveLoad.save();
                
                Application.Quit();
            }
            else if (HorizontalRoot.GetPage() < HorizontalRoot.startingPage)
            {
                // Pages below startingPage return by moving forward. Pages above it move back,
                // unless an in-activity back button is visible, in which case that button's own
                // click handler runs instead.
                HorizontalRoot.NextScreen();
            }

            else if (HorizontalRoot.GetPage() > HorizontalRoot.startingPage)
            {
                if(BackActivity.gameObject.activeSelf)
                {
                    BackActivity.onClick.Invoke();
                }
                else
                {
                    HorizontalRoot.PreviousScreen();
                }                
            }
        }
    }

    public void ToggleMapMode()
    {
        this._mapMode = !this._mapMode;
    }

    void PageChanged()
    {
        // hide is we bought game
		if( SGamePackageSave.GetInstance ().m_IsGameBought )
			return;

        // The banner shows only on horizontal page 3 while Root is not played; every other state
        // hides it.
        if( Root.IsPlayed() )
        {
            HideBanner();
        }
        else if (HorizontalRoot.GetPage() == 3)
        {
            ShowBanner();
        }
        else
        {
            HideBanner();
        }
    }

    public void ShowBanner()
    {
        SAdsManager.GetInstance().ShowBanner();
    }

    public void HideBanner()
    {
        SAdsManager.GetInstance().HideBanner();
    }

    public void ShowInterstitial()
    {
        // hide is we bought game
        if (SGamePackageSave.GetInstance().m_IsGameBought)
        {
            // When the game is bought, or no ad is loaded, the event still fires so listeners
            // continue as though the ad had closed.
            this.OnIntertitialClosed.Invoke();
            return;
        }

        if (SAdsManager.GetInstance().IsInterstitialLoad())
        {
            SAdsManager.GetInstance().ShowInterstitial();
        }
        else
        {
            // If wi ddint make it jump to next level
            this.OnIntertitialClosed.Invoke();
        }
    }

    void ClosedInterstitial()
    {
        this.OnIntertitialClosed.Invoke();
    }   
}
