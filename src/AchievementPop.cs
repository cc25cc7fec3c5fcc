/*
 * Shows a popup for one unlocked chip: Setup fills the title and chip sprite, plays an opening
 * sound, shows the object and schedules ActivePS, which turns on the particles. Close cancels that
 * schedule and hides everything again.
 */
using UnityEngine;
using UnityEngine.UI;

public class AchievementPop : MonoBehaviour 
{
    public ChipsData chips;
    public TrString strings;

    public Text TitleText;
    public Image CapImage;
    public GameObject CapParticles;
    public SoundManager.UISound MainSound;
    public SoundManager.UITrSound BeeatleDiscover;

    private int _achievement;

	public AchievementPop()
	{
	}
		
    public void Setup(int chipIndex)
    {
        _achievement = chipIndex;

        // Chips GOLDEN through ALL_BEATLES (indexes 7 to 11) get sound 7; any other index, such as
        // ALL_FLAGS (0), gets sound 8.
        if (chipIndex >= (int)BadgetControl.Achivements.GOLDEN && chipIndex <= (int)BadgetControl.Achivements.ALL_BEATLES)
        {
            MainSound.Play(7);
        }
        else
        {
            MainSound.Play(8);
        }


        TitleText.text = strings.GetStringIndex(chipIndex);
        CapImage.overrideSprite = chips.data[chipIndex].Active;
        CapParticles.SetActive(false);

        // Particles start after a 2-second delay; Close cancels it.
        Invoke("ActivePS", 2.0f);

        this.gameObject.SetActive(true);
    }

    void ActivePS()
    {
        // Same 7-to-11 range as Setup, so only those chips add the discover sound when the
        // particles appear.
        if (_achievement >= (int)BadgetControl.Achivements.GOLDEN && _achievement <= (int)BadgetControl.Achivements.ALL_BEATLES)
        {
            this.BeeatleDiscover.Play();
        }

        CapParticles.SetActive(true);
    }

    public void Close()
    {
        CancelInvoke();
        CapParticles.SetActive(false);
        this.gameObject.SetActive(false);
    }

}
