/*
 * Fills the static parts of a letter page from LettersData and saved progress: next and previous
 * letter labels, photo, country name, and the trace, circular, flag and recorder states.
 * SetupLetter runs all of it. Each Setup helper reads the status entry at 27*lang + index and
 * picks revealed or placeholder content from one bit, so any helper can also be called alone to
 * refresh its part.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class StaticPageObjects : MonoBehaviour 
{
    public LettersData data;
    [Space(10)]
    public Text NextButtonLetter;
    public Text PrevButtonLetter;
	public Image LetterImage;
	public Image CircularImage;
	public Image FlagImage;
    public GameObject PhotoObject;
    public Image PhotoImage;
    public GameObject CountryNameObj;
    public Text CountryName;
    public Text PhotoName;
    public GameObject RecorderCheck;
    [Space(10)]
	public Sprite GrayFlag;
	public Sprite HideCircular;

	public void SetupLetter(int index)
	{
		int lang = SGamePackageSave.GetInstance().m_IsEnglishMode ? 0 : 1;
		LettersData.Letter letter = data.Data[index];

        // In Spanish mode Ñ sits at index 14, between N (13) and index 15. Index 13 points to Ñ in
        // Spanish only, and indices above 13 shift down by one before mapping from 65 ('A').
        int id = index;
        if (id == 13 && lang == 1)
        {
            NextButtonLetter.text = "Ñ";
        } else
        {
            if (id > 13)   //ñ exception
                id--;
            // Example: index 14 becomes id 13, giving 'O'. Index 26 becomes 25, and since 91 > 90
            // the label wraps to "A".
            string next = Convert.ToChar(65 + id + 1).ToString();
            if (65 + id + 1 > 90) next = "A";
            NextButtonLetter.text = next;
        }

        id = index;
        // In Spanish, index 15 points back to Ñ and index 14 back to N. Otherwise, index 0 gives
        // 64 < 65, so the label wraps to "Z".
        if ((id == 15 || id == 14) && lang == 1)
        {
            if (id == 15)
                PrevButtonLetter.text = "Ñ";
            else
                PrevButtonLetter.text = "N";
        } else
        {
            if (id > 13)    //ñ exception
                id--;
            string prev = Convert.ToChar(65 + id - 1).ToString();
            if (65 + id - 1 < 65) prev = "Z";
            PrevButtonLetter.text = prev;
        }

        PhotoImage.overrideSprite = letter.page[lang].Photo;
		PhotoName.text = letter.page[lang].PhotoName;

		SetupCamera(index);
		SetupTrace(index);
		SetupCircular(index);

		CountryName.text = letter.page[lang].CountryName;
		SetupFlag(index);
        SetupRecorder(index);
	}

	public void SetupTrace(int index)
	{
		int lang = SGamePackageSave.GetInstance().m_IsEnglishMode ? 0 : 1;
		LettersData.Letter letter = data.Data[index];
		// The TRACE bit picks the filled capital sprite over the outline one.
		bool enabled = (SGamePackageSave.GetInstance().m_PageStatus[27*lang + index] & SGamePackageSave.PageStatus.TRACE) != 0;
		LetterImage.overrideSprite = enabled ? letter.LetterCapFillImage : letter.LetterCapImage;
	}

	public void SetupCamera(int index)
	{
		int lang = SGamePackageSave.GetInstance().m_IsEnglishMode ? 0 : 1;
		bool enabled = (SGamePackageSave.GetInstance().m_PageStatus[27*lang + index] & SGamePackageSave.PageStatus.PHOTO) != 0;
		PhotoObject.SetActive(enabled);
	}

	public void SetupFlag(int index)
	{
		int lang = SGamePackageSave.GetInstance().m_IsEnglishMode ? 0 : 1;
		LettersData.Letter letter = data.Data[index];
		// Starts as a gray flag with the country name hidden, and is replaced only when the FLAGS
		// bit is set.
		FlagImage.overrideSprite = GrayFlag;
		CountryNameObj.SetActive(false);
		if ((SGamePackageSave.GetInstance().m_PageStatus[27*lang + index] & SGamePackageSave.PageStatus.FLAGS) != 0) 
		{
			FlagImage.overrideSprite = letter.page[lang].Flag;
			CountryNameObj.SetActive(true);
		}
	}

    public void SetupRecorder(int index)
    {
        int lang = SGamePackageSave.GetInstance().m_IsEnglishMode ? 0 : 1;
        LettersData.Letter letter = data.Data[index];
        // The recorder check shows only when the AUDIO bit is set.
        RecorderCheck.SetActive(false);
        if ((SGamePackageSave.GetInstance().m_PageStatus[27 * lang + index] & SGamePackageSave.PageStatus.AUDIO) != 0)
            RecorderCheck.SetActive(true);
    }

	public void SetupCircular(int index)
	{
		int lang = SGamePackageSave.GetInstance().m_IsEnglishMode ? 0 : 1;
		LettersData.Letter letter = data.Data[index];
		bool enabled = (SGamePackageSave.GetInstance().m_PageStatus[27*lang + index] & SGamePackageSave.PageStatus.CIRCULAR) != 0;
		// Without the CIRCULAR bit, the HideCircular sprite takes the place of the language's
		// circular image.
		CircularImage.overrideSprite = enabled ? letter.page[lang].Circular : HideCircular;
	}
}
