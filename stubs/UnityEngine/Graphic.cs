// Stands in for the Unity engine (not rebuilt here): a UI graphic.
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Graphic : UIBehaviour
    {
        public Color color = Color.white;

        public virtual void SetAllDirty() { }

        /// <summary>
        /// As on the engine, a graphic marks itself dirty when enabled, after its Awake.
        /// </summary>
        protected virtual void OnEnable()
        {
            SetAllDirty();
        }
    }
}
