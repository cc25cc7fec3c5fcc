/*
 * Swaps the Image's overrideSprite for each state. Unity sends pointer up before click, so pointer
 * up first restores the current state's sprite, then the click flips isOn, shows the new sprite
 * and raises OnValueChanged.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// Sprite-swapping toggle with an optional pressed sprite shown between pointer down and up.
/// </summary>
[RequireComponent(typeof(Image))]
public class ZToggle : MonoBehaviour, IPointerClickHandler, IPointerDownHandler, IPointerUpHandler
{
    /// <summary>
    /// Set from the inspector; changing it from code needs a call to Setup to update the sprite.
    /// </summary>
    public bool isOn;
    public Sprite OnSprite;
    public Sprite OffSprite;
	public Sprite PressedSprite;
    public Toggle.ToggleEvent OnValueChanged;

    private Image _target;

    private void Start()
    {
        _target = GetComponent(typeof(Image)) as Image;
        Setup();
    }

    public void Setup()
    {
        if (isOn) _target.overrideSprite = OnSprite; else _target.overrideSprite = OffSprite;
    }

    public void OnPointerDown(PointerEventData eventData)
    {
		// With no pressed sprite set, pointer down keeps the current sprite.
		if (PressedSprite != null)
			_target.overrideSprite = PressedSprite;
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        Setup();
    }


    public void OnPointerClick(PointerEventData eventData)
    {
        isOn = !isOn;
        if (isOn) _target.overrideSprite = OnSprite; else _target.overrideSprite = OffSprite;
        if (OnValueChanged != null) OnValueChanged.Invoke(isOn);
    }
}
