/*
 * Button that shows the Pressed child between pointer down and up and the Normal child otherwise,
 * and fires OnClicked on click. Its own Image only serves as the hit area, and re-enabling always
 * shows the normal state.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

[RequireComponent(typeof(Image))]
public class TreeButton : MonoBehaviour, IPointerClickHandler, IPointerDownHandler, IPointerUpHandler
{
    public GameObject Normal;
    public GameObject Pressed;
    public Button.ButtonClickedEvent OnClicked;

    private Image _target;
    void Start()
    {
        _target = GetComponent<Image>();
        // Alpha 0 hides the Image while it still receives raycasts, so pointer events keep
        // arriving.
        _target.color = new Color(1, 1, 1, 0);
    }

    void OnEnable()
    {
        Normal.SetActive(true);
        Pressed.SetActive(false);
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        Normal.SetActive(true);
        Pressed.SetActive(false);
        if (OnClicked != null) OnClicked.Invoke();
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        Normal.SetActive(false);
        Pressed.SetActive(true);
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        Normal.SetActive(true);
        Pressed.SetActive(false);
    }
}
