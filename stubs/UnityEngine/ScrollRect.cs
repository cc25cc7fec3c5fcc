// Stands in for the Unity engine (not rebuilt here): a scroll view.
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class ScrollRect : UIBehaviour
    {
        public Vector2 normalizedPosition;
    }
}
