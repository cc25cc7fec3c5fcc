// Stands in for the Unity engine (not rebuilt here): an animator that prints each state played and runs what the scene attached to it.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        readonly List<KeyValuePair<string, KeyValuePair<float, UnityAction>>> events = new List<KeyValuePair<string, KeyValuePair<float, UnityAction>>>();

        /// <summary>
        /// Attaches what a state's clip does at a time into it (the scene's part).
        /// </summary>
        public void AddEvent(string state, float time, UnityAction what)
        {
            events.Add(new KeyValuePair<string, KeyValuePair<float, UnityAction>>(state, new KeyValuePair<float, UnityAction>(time, what)));
        }

        public void Play(string stateName)
        {
            Debug.Log("animation: " + stateName);
            foreach (var e in events)
                if (e.Key == stateName)
                    Engine.Schedule(null, null, e.Value.Value, e.Value.Key, -1);
        }
    }
}
