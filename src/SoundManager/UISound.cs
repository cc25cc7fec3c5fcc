using UnityEngine;

namespace SoundManager
{
    /// <summary>
    /// A list of clips, each played once on the object's AudioSource.
    /// </summary>
    public class UISound : MonoBehaviour
    {
        public AudioClip[] Clips;

        public void Play()
        {
            Play(0);
        }

        public void Play(int index)
        {
            GetComponent<AudioSource>().PlayOneShot(Clips[index]);
        }
    }
}
