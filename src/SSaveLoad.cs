using System.IO;
using System.Xml.Serialization;
using UnityEngine;

/// <summary>
/// Writes the progress to a file under Application.persistentDataPath and reads it back.
/// </summary>
public class SSaveLoad
{
    /// <summary>
    /// Raised when an async load has finished.
    /// </summary>
    public static System.Action loadFinish;

    static string FilePath
    {
        get { return System.IO.Path.Combine(Application.persistentDataPath, "save.xml"); }
    }

    public static void save()
    {
        Directory.CreateDirectory(Application.persistentDataPath);
        using (var stream = File.Create(FilePath))
        {
            new XmlSerializer(typeof(SGamePackageSave)).Serialize(stream, SGamePackageSave.GetInstance());
        }
        Debug.Log("game saved");
    }

    /// <summary>
    /// A missing file leaves the fresh progress in place.
    /// </summary>
    public static void load(bool async)
    {
        if (File.Exists(FilePath))
        {
            using (var stream = File.OpenRead(FilePath))
            {
                SGamePackageSave.SetInstance((SGamePackageSave)new XmlSerializer(typeof(SGamePackageSave)).Deserialize(stream));
            }
        }

        if (async && loadFinish != null)
        {
            loadFinish();
        }
    }
}
