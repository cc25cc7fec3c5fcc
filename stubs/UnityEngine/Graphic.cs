// Stands in for the Unity engine (not rebuilt here): a UI graphic.
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Graphic : UIBehaviour
    {
        public Color color = Color.white;

        public virtual void SetAllDirty() { }
    }
}
