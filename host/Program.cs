using System.IO;
using UnityEngine;

/// <summary>
/// The start: plays the engine's part. It registers the scenes, loads scene 0 (the Intro, which
/// loads the game), then reads typed commands until the input ends.
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        Boot(Path.Combine(System.AppContext.BaseDirectory, "save"));
        string line;
        while ((line = System.Console.ReadLine()) != null)
            Commands.Run(line);
    }

    /// <summary>
    /// Loads scene 0 with the save kept in the folder given, and runs its first second.
    /// </summary>
    public static void Boot(string saveFolder)
    {
        Application.persistentDataPath = saveFolder;
        Scenes.Register(Path.Combine(System.AppContext.BaseDirectory, "GameData.txt"));
        Engine.LoadScene(0);
        Engine.Frame();
        Engine.Run(1);
    }
}
