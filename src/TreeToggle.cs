/*
 * Toggle that shows the OnSprite or OffSprite child object for its state and raises OnValueChanged
 * with the new value when clicked.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

[RequireComponent(typeof(Image))]
public class TreeToggle : MonoBehaviour, IPointerClickHandler
{
    /// <summary>
    /// Serialized so the inspector sets the starting state, which Start then applies.
    /// </summary>
    [SerializeField]
    private bool _isOn = false;

    public bool isOn
    {
        get { return _isOn; } 
        // Setting isOn from code updates the visuals but does not raise OnValueChanged; only
        // clicks raise it.
        set
        {
            _isOn = value;
            ApplyChanges();
        }
    }

    public GameObject OnSprite;
    public GameObject OffSprite;
    public Toggle.ToggleEvent OnValueChanged;

    private Image _target;
    void Start()
    {
        _target = GetComponent(typeof(Image)) as Image;
        _target.color = new Color(1, 1, 1, 0);
        ApplyChanges();
    }

    void ApplyChanges()
    {
        OnSprite.SetActive(false);
        OffSprite.SetActive(false);
        // Both objects are hidden first, so exactly one ends up active.
        if (isOn) OnSprite.SetActive(true); else OffSprite.SetActive(true);
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        isOn = !isOn;
        ApplyChanges();
        if (OnValueChanged != null) OnValueChanged.Invoke(isOn);
    }
}
