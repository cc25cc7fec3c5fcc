/// <summary>
/// The saved progress, one instance for the whole game. Page and cap slots are 27 per language,
/// achievements 13 per language, the English block first.
/// </summary>
[System.Serializable]
public class SGamePackageSave
{
    /// <summary>
    /// The marks of one letter page, one per activity; COMPLETED is all five.
    /// </summary>
    [System.Flags]
    public enum PageStatus
    {
        TRACE = 1,
        CIRCULAR = 2,
        AUDIO = 4,
        FLAGS = 8,
        PHOTO = 16,
        COMPLETED = TRACE | CIRCULAR | AUDIO | FLAGS | PHOTO,
    }

    private static SGamePackageSave m_Instance;

    public bool m_IsEnglishMode;
    public bool m_IsGameBought;
    public PageStatus[] m_PageStatus = new PageStatus[54];
    public bool[] m_AchivmentsStatus = new bool[26];
    public bool[] m_CapsStatus = new bool[54];

    public static SGamePackageSave GetInstance()
    {
        if (m_Instance == null)
        {
            m_Instance = new SGamePackageSave();
        }
        return m_Instance;
    }

    /// <summary>
    /// Replaces the progress with the one read from the save file.
    /// </summary>
    public static void SetInstance(SGamePackageSave save)
    {
        m_Instance = save;
    }
}
