/*
 * Builds a grid of badges from one prefab under this transform: one per letter, then one per chip,
 * each showing an active or inactive sprite read from the save for the current language. A letter
 * click points the shared LetterPage at that letter and raises OnBadgetClicked, while a chip click
 * shows a tooltip. LanguageChanged re-reads the save into the existing badges. UnlockCap marks the
 * current letter's cap, scrolls to its badge and plays particles, then raises OnBadgetClicked
 * again once the particles end.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class BadgetControl : MonoBehaviour
{
    public LettersData letters;
    public ChipsData chips;
    public GameObject BadgePrefab;
    public LetterPage page;
    public GameObject Particles;
    public GameObject Tooltip;
    public TrString TooltipString;
    public GameObject BackButton;
    
    public SoundManager.UITrSound NewCapDiscover;
    public Button.ButtonClickedEvent OnBadgetClicked; 
  
    /// <summary>
    /// Indexes into the chip list and offsets within each language's block of m_AchivmentsStatus;
    /// SIZE is the block length, 13.
    /// </summary>
    public enum Achivements
    {
        ALL_FLAGS = 0,
        ALL_PUZZLES = 1,
        ALL_RECORD = 2,
        ALL_TRACES = 3,
        ALL_PHOTOS = 4,
        ALL_ENGLISH = 5,
        ALL_SPANISH = 6,
        GOLDEN = 7,
        ESMERALD = 8,
        RUBI = 9,
        ZAFIR = 10,
        ALL_BEATLES = 11,
        ALL_ACHIVEMENTS = 12,
        SIZE = 13,
        
    }

    /// <summary>
    /// Last letter badge flagged OnlySpanish; it is hidden in English mode and toggled by
    /// LanguageChanged.
    /// </summary>
    GameObject _spanishOnlyBadge;
    List<GameObject> achivements;
    UnityEngine.UI.ScrollRect parentScroll;
    /// <summary>
    /// Letter index picked at random in Start, once per instance; clicking that letter can turn on
    /// the page's beetle mode.
    /// </summary>
    int beattleLetter;

    void Start()
    {
        this.parentScroll = GetComponentInParent<UnityEngine.UI.ScrollRect>();

        this.Particles.SetActive(false);

        // Save arrays hold the English block first (lang 0) and the other language's block second
        // (lang 1).
        int lang = SGamePackageSave.GetInstance().m_IsEnglishMode ? 0 : 1;

        beattleLetter = UnityEngine.Random.Range(0, letters.Data.Count);

        // Setup Badgets
        for (int index = 0; index < letters.Data.Count; index ++)
        {
            LettersData.Letter data = letters.Data[index];

            GameObject tempBadge = Instantiate(BadgePrefab, transform);
            // Named from code point 65 + index, so letter 0 is "A" and letter 1 is "B".
            tempBadge.name = char.ConvertFromUtf32(65 + index).ToString();
                        
            Image tempBadgeImage = tempBadge.transform.GetChild(0).gameObject.GetComponent<Image>();
            
            // Page status uses 27 entries per language: in the second language, letter 3 reads
            // entry 27 + 3 = 30.
            bool unlocked = SGamePackageSave.GetInstance().m_PageStatus[27 * lang + index] == SGamePackageSave.PageStatus.COMPLETED;                        
            tempBadgeImage.overrideSprite = unlocked ? data.BadgetActive : data.BadgetInactive;

            if (data.OnlySpanish == true)
                _spanishOnlyBadge = tempBadge;

            if (data.OnlySpanish == true && SGamePackageSave.GetInstance().m_IsEnglishMode == true)
            {
                _spanishOnlyBadge = tempBadge;
                tempBadge.SetActive(false);
            }
            
            Button tempButton = tempBadge.GetComponent<Button>();
            // A copy per iteration is needed because a for-loop variable is shared by all the
            // lambdas; without it every button would receive the final index.
            int temp = index;
            tempButton.onClick.AddListener(() => BadgeClicked(temp));
        }

        achivements = new List<GameObject>();

        // Setup achivements
        for (int index = 0; index < chips.data.Count; index ++)
        {
            ChipsData.Chip chip = chips.data[index];

            GameObject tempBadge = Instantiate(BadgePrefab, transform);
            tempBadge.name = "Chip" + index.ToString();

            Image tempBadgeImage = tempBadge.transform.GetChild(0).gameObject.GetComponent<Image>();

            // Chip status uses SIZE (13) entries per language: in the second language, chip 7
            // reads entry 13 + 7 = 20.
            bool unlocked = SGamePackageSave.GetInstance().m_AchivmentsStatus[(int)Achivements.SIZE * lang + index];
            tempBadgeImage.overrideSprite = unlocked ? chip.Active : chip.Inactive;

            // Kept so SetupChipStatus can reach the chip badges by chip index without counting
            // children past the letters.
            achivements.Add(tempBadge);

            Button tempButton = tempBadge.GetComponent<Button>();
            int temp = index;
            tempButton.onClick.AddListener(() => AchivementClicked(temp));
        }
    }

    void BadgeClicked(int index)
    {
        var lang = SGamePackageSave.GetInstance().m_IsEnglishMode ? 0 : 1;
        
        // Reads the GOLDEN chip in the current language's block; once it is unlocked, no letter
        // opens in beetle mode.
        var beattleChipWasUnlocked = SGamePackageSave.GetInstance().m_AchivmentsStatus[(int)Achivements.SIZE * lang + (int)Achivements.GOLDEN];

        // Only the randomly chosen letter, and only while that chip is locked, sets the page's
        // beetle flag; any other click clears it.
        page._isBeattle = index == beattleLetter && beattleChipWasUnlocked == false;
        
        page.SetLetter(index);
        
        this.OnBadgetClicked.Invoke();
    }

    void AchivementClicked(int index)
    {
        TooltipString.UseIndex(index);
        
        Tooltip.SetActive(true);
    }

    public void LanguageChanged()
    {
        if (this._spanishOnlyBadge)
        {
            // Shown whenever the game is not in English mode.
            _spanishOnlyBadge.SetActive(!SGamePackageSave.GetInstance().m_IsEnglishMode);
        }
        SetupBadgeStatus();
        SetupChipStatus();
    }
    
    public void SetupBadgeStatus()
    {
        int lang = SGamePackageSave.GetInstance().m_IsEnglishMode ? 0 : 1;

        for (int index = 0; index < letters.Data.Count; index++)
        {
            LettersData.Letter data = letters.Data[index];

            bool unlocked = SGamePackageSave.GetInstance().m_PageStatus[27 * lang + index] == SGamePackageSave.PageStatus.COMPLETED;
            
            // Treats child index as letter index, which holds while the letter badges created
            // first in Start are the first children.
            Transform tempBadge = transform.GetChild(index);

            Image tempBadgeImage = tempBadge.GetChild(0).gameObject.GetComponent<Image>();
            
            tempBadgeImage.overrideSprite = unlocked ? data.BadgetActive : data.BadgetInactive;
        }
    }

    public void SetupChipStatus()
    {
        int lang = SGamePackageSave.GetInstance().m_IsEnglishMode ? 0 : 1;

        // Setup achivements
        for (int index = 0; index < chips.data.Count; index++)
        {
            ChipsData.Chip chip = chips.data[index];
            
            GameObject tempBadge = achivements[index];

            Image tempBadgeImage = tempBadge.transform.GetChild(0).gameObject.GetComponent<Image>();

            bool unlocked = SGamePackageSave.GetInstance().m_AchivmentsStatus[(int)Achivements.SIZE * lang + index];
            tempBadgeImage.overrideSprite = unlocked ? chip.Active : chip.Inactive;            
        }
    }

    public void UnlockCap()
    {
        this.BackButton.SetActive(false);

        // If our edit is above or below the view port we need to move until visible
        if (SPermanetVariables.LetterIndex < 12)
        {
            // top
            this.parentScroll.normalizedPosition = new Vector2(0, 1);
        }
        else if (SPermanetVariables.LetterIndex < 24)
        {
            // middle
            this.parentScroll.normalizedPosition = new Vector2(0, 0.5f);
        }
        else
        {
            // bottom
            this.parentScroll.normalizedPosition = new Vector2(0, 0.2f);
        }

        // Unlock
        int lang = SGamePackageSave.GetInstance().m_IsEnglishMode ? 0 : 1;
        // Sets the cap flag for the current letter inside the current language's 27-entry block.
        SGamePackageSave.GetInstance().m_CapsStatus[27 * lang + SPermanetVariables.LetterIndex] = true;

        // Uses the same child-index-equals-letter-index rule as SetupBadgeStatus to place the
        // particles on the right badge.
        Transform tempBadge = transform.GetChild(SPermanetVariables.LetterIndex);

        Particles.transform.position = tempBadge.position;
        Particles.SetActive(true);

        this.NewCapDiscover.Restart();

        // The back button stays hidden for these 4.5 seconds; DisableUnlockParticles restores it.
        Invoke("DisableUnlockParticles", 4.5f);
    }

    void DisableUnlockParticles()
    {
        Particles.SetActive(false);
        this.BackButton.SetActive(true);

        // Raised after the animation; it is the same event a letter click raises.
        this.OnBadgetClicked.Invoke();
    }
}
