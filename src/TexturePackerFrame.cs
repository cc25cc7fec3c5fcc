using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A sprite sheet's frames: where each named sprite sits in its source image.
/// </summary>
public class TexturePackerFrame : ScriptableObject
{
    [System.Serializable]
    public class Frame
    {
        public string name;
        public Rect spriteSourceSize;
        public Vector2 sourceSize;
    }

    public List<Frame> frames = new List<Frame>();
}
