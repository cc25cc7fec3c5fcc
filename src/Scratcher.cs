/*
 * Implements the scratch surface: Resetup builds a fully transparent texture the size of the rect
 * and uses it as this Image's sprite, and Update stamps the ScratchGame cursor texture onto it
 * where the held pointer moves. Because of the Mask component, children of this object show only
 * where the texture has been painted. AlphaBlend counts newly painted texels, and once their share
 * of the rect reaches PercentThreshold, Update calls ScratchedFinished on the parent game.
 */
using UnityEngine;
using UnityEngine.UI;
using SimpleJSON;
using EasyMobile;
using UnityEngine.Events;

[RequireComponent(typeof(Image))]
[RequireComponent(typeof(Mask))]
public class Scratcher : MonoBehaviour
{
    public UnityEngine.UI.Image image;

    Texture2D scratch;
    Canvas parentCanvas;
    RectTransform rectTransform;
    Texture2D cursor;
    /// <summary>
    /// Position of the last stamp; a new stamp needs the pointer more than 10 pixels away from it.
    /// </summary>
    Vector3 lastMousePosition = Vector3.zero;
    int TotalPixels;
    int showedPixels;
    ScratchGame parentGame;
    SoundManager.UISound uiAudio;

    /// <summary>
    /// Percent of the rect area that must be painted; for example, 70 of a 400×300 rect is 84,000
    /// texels.
    /// </summary>
    [Range(0,100)]
    public float PercentThreshold = 70;

    void Awake()
    {
        this.parentGame = GetComponentInParent<ScratchGame>();
        this.cursor = parentGame.cursor;
        this.parentCanvas = GetComponentInParent<Canvas>();
        this.rectTransform = GetComponent<RectTransform>();
        this.uiAudio = GetComponent<SoundManager.UISound>();
    }

    void Start()
    {
        Resetup();
    }

    public void Resetup()
    {
        // TotalPixels is the denominator of the percentage, and showedPixels restarts at zero for
        // each new card.
        this.TotalPixels = Mathf.FloorToInt(rectTransform.rect.width * rectTransform.rect.height);
        this.showedPixels = 0;     
        if (scratch)
        {
            // The previous card's texture and sprite are released before new ones are made.
            Destroy(GetComponent<Image>().sprite);
            Destroy(scratch);
        }
        Color32[] pixels = new Color32[TotalPixels];
        for (int i = 0; i < pixels.Length; i++)
        {
            // Alpha 0 everywhere, so the mask starts by hiding all content.
            pixels[i] = new Color32(0, 0, 0, 0);
        }

        scratch = new Texture2D(Mathf.FloorToInt(rectTransform.rect.width), Mathf.FloorToInt(rectTransform.rect.height), TextureFormat.ARGB32, false);
        scratch.SetPixels32(0, 0, Mathf.FloorToInt(rectTransform.rect.width), Mathf.FloorToInt(rectTransform.rect.height), pixels);
        scratch.Apply();

        Image imageComp = GetComponent<Image>();

        imageComp.sprite = Sprite.Create(scratch, new Rect(0.0f, 0.0f, scratch.width, scratch.height), new Vector2(0.5f, 0.5f));

        // Starting from the current pointer position means the first stamp needs a 10-pixel move.
        lastMousePosition = Input.mousePosition;
    }

    void Update()
    {
        bool IsUnderScreen = RectTransformUtility.RectangleContainsScreenPoint(rectTransform, Input.mousePosition, parentCanvas.worldCamera);

        if (Input.GetMouseButton(0))
        {
            // The 10-pixel spacing limits stamps to one per step of movement and keeps a still
            // pointer from stamping the same spot every frame.
            if ((lastMousePosition - Input.mousePosition).magnitude > 10 && IsUnderScreen)
            {
                lastMousePosition = Input.mousePosition;
                
                // Convert the clicked point to a point relative to the RectTransform
                Vector2 currentPoint;
                RectTransformUtility.ScreenPointToLocalPointInRectangle(rectTransform, Input.mousePosition, parentCanvas.worldCamera, out currentPoint);
                Vector2 normalizedPoint = Rect.PointToNormalized(rectTransform.rect, currentPoint);
                // Maps a local point to a texel: in a 400×300 rect centred on its pivot, local
                // (100, 0) normalizes to (0.75, 0.5) and lands on texel (300, 150).
                Vector2 pivot = new Vector2(normalizedPoint.x * scratch.width, normalizedPoint.y * scratch.height);

                AlphaBlend(cursor, pivot, scratch);

                float showPixelsPercent = (float)showedPixels / (float)TotalPixels * 100.0f;

                if (showPixelsPercent >= PercentThreshold)
                {
                    // ScratchGame disables this component in that call, so Update stops and the
                    // call is not repeated.
                    parentGame.ScratchedFinished();
                }
                else
                {
                    // A scratch sound plays for each stamp made below the threshold.
                    uiAudio.Play();
                }
            }
        }
    }

    void AlphaBlend(Texture2D aTop, Vector2 position, Texture2D aBottom)
    {
        // The brush must fit inside the destination, or the clamping below could not keep the
        // block within bounds.
        if (aBottom.width < aTop.width || aBottom.height < aTop.height)
            throw new System.InvalidOperationException("AlphaBlend only works with Destination Texture Bigger or equal than Source Texture");
  
        // Size
        int width = aTop.width;
        int height = aTop.height;
        // Centres the brush on the position, then clamps the block inside the texture: with a
        // 400-wide texture and a 64-wide brush, x 390 gives left 358, then 336, so the block ends
        // at 400.
        int left = Mathf.FloorToInt(position.x) - Mathf.FloorToInt(width * 0.5f);
        int bottom = Mathf.FloorToInt(position.y) - Mathf.FloorToInt(height * 0.5f);
        
        if (left < 0)
            left = 0;
        if (bottom < 0)
            bottom = 0;
        
        if (left + aTop.width >= aBottom.width)
            left = aBottom.width - aTop.width;   
        if (bottom + aTop.height >= aBottom.height)
            bottom = aBottom.height - aTop.height;
        
        
        Color[] bottomPixels = aBottom.GetPixels(left, bottom, width, height); 
        Color[] topPixels = aTop.GetPixels(); 
        
        int count = bottomPixels.Length;
        Color[] newPixels = new Color[count];
        for (int i = 0; i < count; i++) {
            
            Color bottomPixel = bottomPixels[i];
            Color topPixel = topPixels[i];
            // Only opaque brush texels overwrite; transparent ones keep what is already painted.
            Color newPixel = topPixel.a == 0 ? bottomPixel : topPixel;
            newPixels[i] = newPixel;
            
            // Counts only texels that go from fully transparent to fully opaque, so a painted
            // texel is never counted twice; partly transparent brush texels still paint but are
            // not counted.
            if (bottomPixel.a == 0 && topPixel.a == 1)
            {
                showedPixels++;
            }
        }
        
        // Writes back only the brush-sized block and uploads it with Apply so the mask updates on
        // screen.
        aBottom.SetPixels (left, bottom, width, height, newPixels);
        aBottom.Apply (); 
    }
}
