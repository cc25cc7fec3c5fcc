/*
 * Sets up one scratch card each time it is shown: it picks a flag for the current letter or,
 * rarely, a beetle picture, then resets the Scratcher. When the Scratcher reports its threshold
 * reached, it reveals the name and raises OnScratched, or OnAchieved for the beetle.
 */
using UnityEngine;
using UnityEngine.UI;
using SimpleJSON;
using UnityEngine.Events;

public class ScratchGame : MonoBehaviour {

    public LettersData data;
    public Image image;
    public Image MaskImage;
    public Texture2D cursor;
    public GameObject CountryNameObject;
    public Text CountryName;
    public Sprite Beattle;
    
    public UnityEvent OnScratched;
    public UnityEvent OnAchieved;

    private Scratcher _scratcher;
    private bool _isBettle;
    private TrString _trString;

    // Use this for initialization
    void Awake () {
        this._scratcher = GetComponentInChildren<Scratcher>();        
        this._trString = GetComponent<TrString>();
    }

    void OnEnable()
    {
        // Runs on every enable, so the card is rebuilt for SPermanetVariables.LetterIndex each
        // time it appears.
        Setup(SPermanetVariables.LetterIndex);
    }

    public void Setup(int index)
    {
        int lang = SGamePackageSave.GetInstance().m_IsEnglishMode ? 0 : 1;

        // The beetle needs the ALL_FLAGS chip (offset 0) and the ZAFIR chip of this language still
        // locked, plus a roll below 10 out of 0..99, a 10% chance.
        _isBettle = !SGamePackageSave.GetInstance().m_AchivmentsStatus[(int)BadgetControl.Achivements.SIZE * lang] && UnityEngine.Random.Range(0, 100) < 10 && 
            SGamePackageSave.GetInstance().m_AchivmentsStatus[(int)BadgetControl.Achivements.SIZE * lang + (int)BadgetControl.Achivements.ZAFIR] == false;

        image.overrideSprite = _isBettle ? Beattle : data.Data[index].page[lang].Flag;

        this._scratcher.enabled = true;
        this.MaskImage.enabled = true;
        this.CountryNameObject.SetActive(false);

        if (_isBettle)
        {
            // The beetle's name comes from entry 0 of the attached TrString instead of a country
            // name.
            _trString.UseIndex(0);
        }
        else
        {
            this.CountryName.text = data.Data[index].page[lang].CountryName;

        }

        _scratcher.Resetup();
    }

    public void ScratchedFinished()
    {
        this._scratcher.enabled = false;
        this.MaskImage.enabled = false;
        this.CountryNameObject.SetActive(true);

        if (_isBettle)
        {
            OnAchieved.Invoke();

            // Cleared so the achievement event is raised only once for this card.
            _isBettle = false;
        }
        else
        {
            this.OnScratched.Invoke();
        }
    }
}
