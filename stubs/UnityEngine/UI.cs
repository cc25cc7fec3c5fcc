// Stands in for the Unity engine (not rebuilt here): the UI components the game uses.
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Graphic : UIBehaviour
    {
        public Color color = Color.white;

        public virtual void SetAllDirty() { }
    }

    public class Image : Graphic
    {
        Sprite _sprite;
        Sprite _overrideSprite;

        public Sprite sprite
        {
            get { return _sprite; }
            set { _sprite = value; SetAllDirty(); }
        }

        /// <summary>
        /// The sprite drawn: the override when set, else the sprite.
        /// </summary>
        public Sprite overrideSprite
        {
            get { return _overrideSprite ? _overrideSprite : _sprite; }
            set { _overrideSprite = value; SetAllDirty(); }
        }
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Mask : UIBehaviour { }

    public class ScrollRect : UIBehaviour
    {
        public Vector2 normalizedPosition;
    }

    public class Button : UIBehaviour, IPointerClickHandler
    {
        public class ButtonClickedEvent : UnityEvent { }

        public bool interactable = true;
        public ButtonClickedEvent onClick = new ButtonClickedEvent();

        public void OnPointerClick(PointerEventData eventData)
        {
            if (interactable && enabled && gameObject.activeInHierarchy)
                onClick.Invoke();
        }
    }

    public class Toggle : UIBehaviour
    {
        public class ToggleEvent : UnityEvent<bool> { }
    }
}
