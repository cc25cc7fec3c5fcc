/*
 * Latching push button. The first click switches to the on object and fires OnClicked, and later
 * clicks are ignored until Release switches it back off.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
[RequireComponent(typeof(Image))]
public class TreePush : MonoBehaviour, IPointerClickHandler
{
    public GameObject OnSprite;
    public GameObject OffSprite;
    public Button.ButtonClickedEvent OnClicked;

    private Image _target;

    private bool isOn = false;

    private void Start()
    {
        _target = GetComponent(typeof(Image)) as Image;
        // The transparent Image serves only as the click area.
        _target.color = new Color(1, 1, 1, 0);
    }
    void OnEnable()
    {
        // Reapplies the stored state, so a latched button stays on across a disable and enable.
        OnSprite.SetActive(isOn);
        OffSprite.SetActive(!isOn);
    }

    public void Release()
    {
        isOn = false;
        OnSprite.SetActive(isOn);
        OffSprite.SetActive(!isOn);
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        if (isOn) return;
        isOn = true;
        OnSprite.SetActive(isOn);
        OffSprite.SetActive(!isOn);
        if (OnClicked != null) OnClicked.Invoke();
    }
}
