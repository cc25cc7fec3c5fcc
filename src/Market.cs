/*
 * Routes a market choice through a parental check. SetMarketSection stores the choice, then
 * ParentalControlSuccess starts an in-app purchase for section 0 or opens one of three store pages
 * for sections 1-3. ResetMarket refreshes the purchase text and disables the buy button once the
 * game is owned.
 */
using UnityEngine;
using UnityEngine.UI;
using Nortavex;

public class Market : MonoBehaviour 
{
	public Button BuyButton;
	private IAPControler _control;

	/// <summary>
	/// -1 means no pending choice, and ParentalControlSuccess does nothing while it holds.
	/// </summary>
	private int MarketSectionIndex = -1;
	private string StrokesURL = "https://play.google.com/store/apps/details?id=com.example.kids.traces.free";
	private string NumbersURL = "https://play.google.com/store/apps/details?id=com.example.kids.numbers.free";
	private string AlphabetURL = "https://play.google.com/store/apps/details?id=com.example.kids.alphabet.free";

	void Start()
	{
		// IAPControler must be on the same GameObject, since ResetMarket and purchases use it
		// without a check.
		_control = GetComponent<IAPControler>();
	}

	public void ResetMarket()
	{
		_control.UpdateText();
		BuyButton.interactable = !SGamePackageSave.GetInstance().m_IsGameBought;
	}

	public void SetMarketSection(int index)
	{
		MarketSectionIndex = index;
	}

	public void ParentalControlSuccess()
	{
		if (MarketSectionIndex < 0) return;
		if (MarketSectionIndex == 0)
		{
			Debug.Log("Init Purchase");
			_control.PurchaseProduct();
		}
		else if (MarketSectionIndex == 1)
		{
			Debug.Log("Goto Alphabet");
			GotoAlphabetApp();
		}
		else if (MarketSectionIndex == 2)
		{
			Debug.Log("Goto Numbers");
			GotoNumbersApp();	
		}
		else if (MarketSectionIndex == 3)
		{
			Debug.Log("Goto Trazos");
			GotoStrokesApp();
		}
		// Cleared after every handled call, so each parental check acts on at most one choice. An
		// index above 3 is cleared with no action.
		MarketSectionIndex = -1;
	}

	public void GotoStrokesApp()
	{
		Application.OpenURL(StrokesURL);
	}

	public void GotoNumbersApp()
	{
		Application.OpenURL(NumbersURL);
	}

	public void GotoAlphabetApp()
	{
		Application.OpenURL(AlphabetURL);
	}
}
