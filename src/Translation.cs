using UnityEngine;

/// <summary>
/// The language shown, one instance for the whole game: 1 Spanish, 2 English.
/// </summary>
public class Translation
{
    private static Translation m_Instance;

    public int SelectedLanguage = 1;

    public static Translation GetInstance()
    {
        if (m_Instance == null)
        {
            m_Instance = new Translation();
        }
        return m_Instance;
    }

    /// <summary>
    /// Makes every TrString and UITrSound below the object, inactive ones too, use the selected
    /// language again.
    /// </summary>
    public void resetLanguage(GameObject root)
    {
        foreach (var item in root.transform.GetComponentsInChildren<TrString>(true))
        {
            item.Refresh();
        }

        foreach (var item in root.transform.GetComponentsInChildren<SoundManager.UITrSound>(true))
        {
            item.Refresh();
        }
    }
}
