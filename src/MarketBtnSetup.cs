/*
 * Shows the Unlock sprite once the game is bought and Lock otherwise; call Setup again to refresh
 * it after a purchase.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Image))]
public class MarketBtnSetup : MonoBehaviour 
{

	public Sprite Lock;
	public Sprite Unlock;

	private Image _image;

	// Use this for initialization
	void Start () 
	{
		_image = GetComponent<Image>();
		Setup();
	}

	public void Setup()
	{
		if (SGamePackageSave.GetInstance().m_IsGameBought)
			_image.overrideSprite = Unlock;
		else
			_image.overrideSprite = Lock;
	}
}
