using UnityEngine;

/// <summary>
/// Horizontal pages: the children of content, one screen wide each. A change moves the content to
/// show the page, then raises EndPageChange.
/// </summary>
public class PageSnapRect : MonoBehaviour
{
    public RectTransform content;
    public int startingPage;
    public System.Action EndPageChange;

    private int _page;

    void Awake()
    {
        _page = startingPage;
    }

    void Start()
    {
        SetPage(startingPage);
    }

    public int GetPage()
    {
        return _page;
    }

    public void NextScreen()
    {
        if (_page < content.childCount - 1)
        {
            SetPage(_page + 1);
        }
    }

    public void PreviousScreen()
    {
        if (_page > 0)
        {
            SetPage(_page - 1);
        }
    }

    public void SetPage(int page)
    {
        _page = page;
        content.anchoredPosition = new Vector2(-page * GetComponent<RectTransform>().rect.width, 0);

        if (EndPageChange != null)
        {
            EndPageChange();
        }
    }
}
