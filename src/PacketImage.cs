/*
 * Subclass of the UI Image that places and sizes its RectTransform from a frame table, by looking
 * up the current sprite's name in a name-to-rect map. Awake or setTexturePacker fill the maps from
 * frameData. SetAllDirty and OnDidApplyAnimationProperties then copy the matching rect's position
 * into anchoredPosition and its size into sizeDelta, whenever the graphic is dirtied or an
 * animation applies properties. A sprite whose name is absent from the map leaves the transform
 * untouched.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using UnityEngine.EventSystems;
using UnityEngine.Events;

[ExecuteInEditMode]
[AddComponentMenu("UI/PacketImage")]
public class PacketImage : Image
{
    /// <summary>
    /// Frame table whose entries are keyed by name; when it is null, Awake builds no maps.
    /// </summary>
    [SerializeField]
    public TexturePackerFrame frameData;
    private RectTransform rect;
    /// <summary>
    /// Set by setTexturePacker and cleared the first time a matching name is applied afterwards.
    /// </summary>
    private bool isTexturePackerReplace = false;
    /// <summary>
    /// Maps a frame name to its spriteSourceSize rect; names must be unique, since Add throws on a
    /// duplicate key.
    /// </summary>
    private Dictionary<string, Rect> spriteSourceSize = new Dictionary<string, Rect>();
    private Dictionary<string, Vector2> sourceSize = new Dictionary<string, Vector2>();


    /// <summary>
    /// Context-menu action that pins anchors and pivot to the top-left, so anchoredPosition is
    /// measured from the parent's top-left corner.
    /// </summary>
    [ContextMenu("SetPoisition")]
    public void SetPosition()
    {
        RectTransform layout = GetComponent<RectTransform>();

        // 设置锚点为左上角
        layout.anchorMin = new Vector2(0, 1);
        layout.anchorMax = new Vector2(0, 1);

        // 设置中心点为左上角
        layout.pivot = new Vector2(0, 1);

        if (!frameData)
        {
            return;
        }


        // Scans every frame without stopping, so if names repeat, the last match wins.
        for (int i = 0; i < frameData.frames.Count; i++)
        {
            if (frameData.frames[i].name == this.sprite.name)
            {
                // Writes through the rect cached in Awake, not through the local layout reference.
                this.rect.anchoredPosition = frameData.frames[i].spriteSourceSize.position;
                this.rect.sizeDelta = frameData.frames[i].spriteSourceSize.size;
            }            
        }
    }

    protected override void Awake()
    {
        base.Awake();
        this.rect = GetComponent<RectTransform>();
        if (!frameData)
        {
            return;
        }
        // For example, a frame "a" with spriteSourceSize (2,3,10,20) later moves a sprite named
        // "a" to (2,3) with size 10x20.
        for (int i = 0; i < frameData.frames.Count; i++)
        {
            spriteSourceSize.Add(frameData.frames[i].name, frameData.frames[i].spriteSourceSize);
            sourceSize.Add(frameData.frames[i].name, frameData.frames[i].sourceSize);
        }
    }

    protected override void OnDidApplyAnimationProperties()
    {
        base.OnDidApplyAnimationProperties();
        if (!this.sprite)
        {
            return;
        }
        if (isTexturePackerReplace)
        {
            if (spriteSourceSize.ContainsKey(this.sprite.name.ToString()))
            {
                isTexturePackerReplace = false;

                rect.anchoredPosition = spriteSourceSize[this.sprite.name.ToString()].position;
                rect.sizeDelta = spriteSourceSize[this.sprite.name.ToString()].size;
            }
        }
        else
        {
            if (spriteSourceSize.ContainsKey(this.sprite.name.ToString()))
            {
                rect.anchoredPosition = spriteSourceSize[this.sprite.name.ToString()].position;
                rect.sizeDelta = spriteSourceSize[this.sprite.name.ToString()].size;
            }
        }

        
    }

    public override void SetAllDirty()
    {
        base.SetAllDirty();
        // The lookup here keys on overrideSprite, the sprite actually shown.
        if (!this.overrideSprite)
        {
            return;
        }
        if (isTexturePackerReplace)
        {
            if (spriteSourceSize.ContainsKey(this.overrideSprite.name.ToString()))
            {
                isTexturePackerReplace = false;
               
                rect.anchoredPosition = spriteSourceSize[this.overrideSprite.name.ToString()].position;
                rect.sizeDelta = spriteSourceSize[this.overrideSprite.name.ToString()].size;
            }
        }
        else
        {
            if (spriteSourceSize.ContainsKey(this.overrideSprite.name.ToString()))
            {
                rect.anchoredPosition = spriteSourceSize[this.overrideSprite.name.ToString()].position;
                rect.sizeDelta = spriteSourceSize[this.overrideSprite.name.ToString()].size;
            }
        }
    }

    public void setTexturePacker(TexturePackerFrame packer)
    {
        frameData = packer;
        // Clearing first drops frames from the previous table and keeps re-added names from
        // throwing.
        spriteSourceSize.Clear();
        sourceSize.Clear();
        for (int i = 0; i < frameData.frames.Count; i++)
        {
            spriteSourceSize.Add(frameData.frames[i].name, frameData.frames[i].spriteSourceSize);
            sourceSize.Add(frameData.frames[i].name, frameData.frames[i].sourceSize);
        }
        //不应该自动回复图片的原大小
        isTexturePackerReplace = true;
    }
}
