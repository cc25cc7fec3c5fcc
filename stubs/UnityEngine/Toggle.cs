// Stands in for the Unity engine (not rebuilt here): a UI toggle.
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Toggle : UIBehaviour
    {
        public class ToggleEvent : UnityEvent<bool> { }
    }
}
