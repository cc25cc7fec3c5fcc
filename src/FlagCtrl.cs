/*
 * Drives one flag marker on a scrollable map. It shows a check when the saved page status for its
 * letter has the FLAGS bit, and it refreshes on the map's language-changed callback and on
 * flag-opened when the opened letter is this one. A click scrolls the parent ScrollRect to the
 * flag's section and shows the pinned flag. Two seconds later it opens the letter's flag page and
 * reverses the vertical root tween.
 */
using UnityEngine;
using UnityEngine.Assertions;
using UnityEngine.UI;
using UnityEngine.EventSystems;

[RequireComponent(typeof(Image))]
public class FlagCtrl : MonoBehaviour 
{
	public int LetterIndex;
	public GameObject PinnedFlag;
	public GameObject Check;
	public int MapSection;

	private Map _map;
	private ScrollRect parentScroll;

	void Start () 
	{
		parentScroll = GetComponentInParent<ScrollRect>();
		// Map must be on an ancestor, because Start subscribes to its delegates right away.
		_map = GetComponentInParent<Map>();
		_map.flagOpened += OpenFlag;
		_map.langChanged += Setup;
		PinnedFlag.SetActive(false);
		Setup();
	}

	void OpenFlag()
	{
		if (SPermanetVariables.LetterIndex == LetterIndex)
			Setup();
	}

	void Setup()
	{
		int lang = SGamePackageSave.GetInstance().m_IsEnglishMode ? 0 : 1;
		// Status holds 27 entries per language: lang 0 uses 0-26 and lang 1 uses 27-53. For
		// example, LetterIndex 5 with lang 1 reads entry 32.
		bool earned = (SGamePackageSave.GetInstance().m_PageStatus[27*lang + LetterIndex] & SGamePackageSave.PageStatus.FLAGS) != 0;
		Check.SetActive(false);

		if (earned) Check.SetActive(true);
	}

	void GotoLetter()
	{
		PinnedFlag.SetActive(false);
		_map.Letter.SetLetter(LetterIndex);
		_map.RootHorizontal.SetPage((int)LetterPage.Pages.PAGE_FLAG);
		_map.RootVertical.ReverseTween((int)RootMover.Directions.DIR_UP);
	}

	public void PointerClicked()
	{
		// Section s scrolls to horizontal normalized position 0.2*s, so section 3 gives 0.6.
		parentScroll.normalizedPosition = new Vector2(0.2f*MapSection,0);
		PinnedFlag.SetActive(true);
		// Invoke looks up GotoLetter by its string name, so renaming that method silently stops
		// the delayed jump.
		this.Invoke("GotoLetter",2f);
	}
}
