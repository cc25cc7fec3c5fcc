// Stands in for the Unity engine (not rebuilt here): a UI text.
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Text : Graphic
    {
        public string text = "";
    }
}
