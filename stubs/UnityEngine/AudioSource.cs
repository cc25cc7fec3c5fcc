// Stands in for the Unity engine (not rebuilt here): a sound player that prints what plays.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        public AudioClip clip;

        public void Play() { Debug.Log("sound: " + (clip ? clip.name : "none")); }
        public void PlayOneShot(AudioClip once) { Debug.Log("sound: " + once.name); }
        public void Stop() { }
    }
}
