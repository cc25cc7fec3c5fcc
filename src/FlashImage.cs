/*
 * Blinks OnImage while activated, keeping it on for SecondsOn and off for SecondsOff.
 */
using UnityEngine;
using UnityEngine.UI;

public class FlashImage : MonoBehaviour
{
	public float SecondsOn;
	public float SecondsOff;
    public GameObject OnImage;
		
    void Start () {
        OnImage.SetActive(false);
	}

    public void Activated()
    {
        // Both calls repeat every SecondsOn + SecondsOff; with 1 on and 0.5 off, Show runs at 0,
        // 1.5 and 3, and Hide runs at 1, 2.5 and 4.
        this.InvokeRepeating("Hide", this.SecondsOn, this.SecondsOn + this.SecondsOff);
        this.InvokeRepeating("Show", 0.0f, this.SecondsOn + this.SecondsOff);
    }

    public void Deactivaated()
    {
        this.CancelInvoke();
        Hide();
    }

    void Show()
    {
        OnImage.SetActive(true);
    }

    void Hide()
    {
        OnImage.SetActive(false);
    }
}
