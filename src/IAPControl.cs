/*
 * Records the purchase in the save, writes the save out and notifies any GameIsBought subscribers,
 * such as Main.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Purchasing;


public class IAPControl : MonoBehaviour {


    public static System.Action GameIsBought;

    public void HideAds()
    {
		SGamePackageSave.GetInstance().m_IsGameBought = true;
        SSaveLoad.save();

        if(GameIsBought != null)
            GameIsBought();    
	}
}
