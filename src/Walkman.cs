/*
 * Cassette-style player. Play spins both reels, lights the pilot, stops the other sound and starts
 * the clip after one second. Pressing Stop, reaching the clip's end or disabling the object stops
 * all of it and cancels pending invokes.
 */
using UnityEngine;

public class Walkman : MonoBehaviour 
{
	public UIRotationTween RCircle;
	public UIRotationTween LCircle;

	public TreeButton StopBtn;
	public TreePush PlayBtn;

	public FlashImage Pilot;

	public AudioSource Source;
	SoundManager.UISound _audio;
	SoundManager.UITrSound _trAudio;

	void Start () 
	{
		// Listeners are added in Start, so the buttons do nothing for this widget before it has
		// started.
		StopBtn.OnClicked.AddListener(StopClicked);
		PlayBtn.OnClicked.AddListener(PlayClicked);
		_audio = GetComponent<SoundManager.UISound>();
		_trAudio = GetComponent<SoundManager.UITrSound>();
	}

	void OnDisable()
	{
		StopClicked();
		_trAudio.Stop();
	}

	void StopClicked()
	{
		RCircle.stop();
		LCircle.stop();
		PlayBtn.Release();
		Source.Stop();
		// Cancels a pending PlaySource or StopClicked, so a stopped player neither starts the clip
		// late nor stops again.
		this.CancelInvoke();
		Pilot.Deactivaated();
		_audio.Play();
		_trAudio.Restart();
	}

	void PlayClicked()
	{
		RCircle.PlayTween(true);
		LCircle.PlayTween(true);
		Pilot.Activated();
		_audio.Play();
		_trAudio.Stop();
		// The clip starts one second after the press, through a string-named invoke.
		this.Invoke("PlaySource",1f);
	}

	void PlaySource()
	{
		Source.Play();
		// Schedules StopClicked after the clip's length in seconds, so the widget resets when
		// playback ends.
		this.Invoke("StopClicked",Source.clip.length);
	}
}
