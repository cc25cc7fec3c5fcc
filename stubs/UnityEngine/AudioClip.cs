// Stands in for the Unity engine (not rebuilt here): a sound clip with a length.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine
{
    public class AudioClip : Object
    {
        public float length;

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            return new AudioClip { name = name, length = (float)lengthSamples / frequency };
        }
    }
}
