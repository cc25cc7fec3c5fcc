/*
 * Runs a pick-the-stamp quiz for the current letter. Each enable loads the letter's audio, puts
 * its stamp on a random card and fills the other cards with stamps of distinct other letters.
 * Clicked locks all cards and fires Answered on the right card, or fires Error otherwise.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using System.Collections.Generic;

public class Recorder : MonoBehaviour 
{
	public LettersData data;
	public Image[] cards;
	public Button[] cardButtons;
	public GameObject[] cardsPS;
	public AudioSource audioSource;
	public UnityEvent Answered;
	public UnityEvent Error;

	private int _correctAnswer;

	void OnEnable () 
	{
		int index = SPermanetVariables.LetterIndex;
		int lang = SGamePackageSave.GetInstance().m_IsEnglishMode ? 0 : 1;
		LettersData.PageData pageData = data.Data[index].page[lang];
		audioSource.clip = pageData.Audio;

		// reset cards
		for (int i=0; i<cardsPS.Length;++i) 
		{
			cardsPS[i].SetActive(false);
			cardButtons[i].interactable = true;
		}

		// setup cards
		_correctAnswer = UnityEngine.Random.Range(0, cards.Length);
		cards[_correctAnswer].overrideSprite = pageData.Stamp;
		// selected tracks letter indices already shown, so distractors never repeat or equal the
		// answer. The loop can only finish if at least cards.Length letters are eligible.
		List<int> selected = new List<int>();
		selected.Add(index);
		// r starts at the current letter, which is already in selected, so the while loop draws at
		// least once for each distractor.
		int r = index;
		for (int i=0; i<cards.Length;++i) 
		{
			if (i == _correctAnswer) continue;
			while (selected.IndexOf(r) > -1) 
			{
				r = UnityEngine.Random.Range(0, data.Data.Count);
				// In English mode a Spanish-only letter is replaced by the current index, which is
				// already taken, forcing another draw.
				if (data.Data[r].OnlySpanish && lang == 0) r = index;
			}
			cards[i].overrideSprite = data.Data[r].page[lang].Stamp;
			selected.Add(r);
		}
	}

	public void Clicked(int idx) 
	{
		if (idx == _correctAnswer) 
		{
			for (int i=0; i<cards.Length;++i) 
			{
				cardButtons[i].interactable = false;
			}
			cardsPS[idx].SetActive(true);
			Answered.Invoke();
		}
		else Error.Invoke();
	}
}
