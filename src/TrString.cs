using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A list of strings per language and the Text they are shown in.
/// </summary>
public class TrString : MonoBehaviour
{
    public Text text;
    public List<string> Spanish = new List<string>();
    public List<string> English = new List<string>();

    private int _index;

    public string GetStringIndex(int index)
    {
        return Translation.GetInstance().SelectedLanguage == 2 ? English[index] : Spanish[index];
    }

    /// <summary>
    /// Shows string index and remembers it for a change of language.
    /// </summary>
    public void UseIndex(int index)
    {
        _index = index;
        if (text != null)
        {
            text.text = GetStringIndex(index);
        }
    }

    public void Refresh()
    {
        UseIndex(_index);
    }
}
