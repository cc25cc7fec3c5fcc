using UnityEngine;

namespace SoundManager
{
    /// <summary>
    /// One clip per language, played on the object's AudioSource.
    /// </summary>
    public class UITrSound : MonoBehaviour
    {
        public AudioClip Spanish;
        public AudioClip English;

        public void Play()
        {
            Refresh();
            GetComponent<AudioSource>().Play();
        }

        public void Stop()
        {
            GetComponent<AudioSource>().Stop();
        }

        /// <summary>
        /// Plays from the start.
        /// </summary>
        public void Restart()
        {
            Stop();
            Play();
        }

        public void Refresh()
        {
            GetComponent<AudioSource>().clip = Translation.GetInstance().SelectedLanguage == 2 ? English : Spanish;
        }
    }
}
