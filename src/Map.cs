/*
 * Central map component that holds the roots and the letter page and exposes the flagOpened and
 * langChanged callbacks that child controls such as FlagCtrl subscribe to.
 */
using UnityEngine;

public class Map : MonoBehaviour 
{
	public RootMover RootVertical;
	public PageSnapRect RootHorizontal;
	public LetterPage Letter;
	public GameObject SpanishLetterOnly;

	public System.Action flagOpened = null;
	public System.Action langChanged = null;

	void Start () 
	{	
		LanguageChanged();
	}

	public void LanguageChanged()
	{
		// The Spanish-only object shows only outside English mode. The null check covers the case
		// where no subscriber has registered yet.
		SpanishLetterOnly.SetActive(!SGamePackageSave.GetInstance().m_IsEnglishMode);
		if (langChanged != null) langChanged();
	}
}
