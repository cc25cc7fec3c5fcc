// Stands in for the Unity engine (not rebuilt here): a UI image.
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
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
}
