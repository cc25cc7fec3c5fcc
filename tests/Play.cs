using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A fresh start of the game in its own save folder, driven by the start's typed commands; what
/// it prints is kept. A save given beforehand is written as a returning player's.
/// </summary>
public class Play : System.IDisposable
{
    public readonly string Folder;
    readonly StringWriter output = new StringWriter();
    readonly TextWriter console = System.Console.Out;
    int mark;

    public Play(string folder = null, System.Action<SGamePackageSave> saved = null)
    {
        Folder = folder ?? Path.Combine(Path.GetTempPath(), "letters-" + System.Guid.NewGuid());
        Application.persistentDataPath = Folder;
        SGamePackageSave.SetInstance(null);
        typeof(Translation).GetField("m_Instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        typeof(SAdsManager).GetField("m_Instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        SSaveLoad.loadFinish = null;
        IAPControl.GameIsBought = null;
        System.Console.SetOut(output);
        if (saved != null)
        {
            saved(Save);
            SSaveLoad.save();
            SGamePackageSave.SetInstance(null);
        }
        Program.Boot(Folder);
        mark = output.GetStringBuilder().Length;
    }

    public static SGamePackageSave Save { get { return SGamePackageSave.GetInstance(); } }

    /// <summary>
    /// Runs the commands; returns what was printed since the last call.
    /// </summary>
    public string Do(params string[] commands)
    {
        foreach (var command in commands)
            Commands.Run(command);
        int from = mark;
        mark = output.GetStringBuilder().Length;
        return output.ToString().Substring(from);
    }

    public static T Get<T>(string name)
    {
        return GameObject.Find(name).GetComponent<T>();
    }

    public static bool Shown(string name)
    {
        return GameObject.Find(name) != null;
    }

    public static string Sprite(string name)
    {
        return Get<Image>(name).overrideSprite.name;
    }

    public static string Badge(string name)
    {
        return Get<Transform>(name).GetChild(0).GetComponent<Image>().overrideSprite.name;
    }

    public static string Text(string name)
    {
        return Get<Text>(name).text;
    }

    public static string Points(params Vector2[] points)
    {
        return string.Join(" ", points.Select(p => p.x.ToString(CultureInfo.InvariantCulture) + "," + p.y.ToString(CultureInfo.InvariantCulture)));
    }

    /// <summary>
    /// Traces every stroke shown, the capital then the lowercase letter.
    /// </summary>
    public void TraceLetter()
    {
        for (int round = 0; round < 2; round++)
        {
            int strokes = Get<LetterTracePainter>("Painter").MaxTraces;
            for (int i = 0; i < strokes; i++)
                Do("drag Painter " + Points(Get<MyLineRenderer>("Stroke" + i).PointsToDraw()));
        }
    }

    /// <summary>
    /// Turns each ring back to zero: a press on it, then a move by its angle the other way.
    /// </summary>
    public void SolvePuzzle()
    {
        string[] rings = { "Inner", "Mid", "Outer" };
        for (int i = 0; i < 3; i++)
        {
            float r = 25 + 50 * i, a = -Get<Transform>(rings[i]).localEulerAngles.z * Mathf.Deg2Rad;
            Do("drag Puzzle " + Points(new Vector2(r, 0), new Vector2(r * (float)System.Math.Cos(a), r * (float)System.Math.Sin(a))));
        }
    }

    public const string Scratch = "drag Scratch -80,-40 -40,-40 0,-40 40,-40 80,-40 80,0 40,0 0,0 -40,0 -80,0 -80,40 -40,40 0,40 40,40 80,40";

    /// <summary>
    /// Opens badges until the one whose letter hides the beetle (one per scene load).
    /// </summary>
    public bool FindBeetle()
    {
        foreach (var badge in "ABCDEFGHIJKLMNOPQRSTUVWXYZ[")
        {
            Do("tap " + badge);
            if (Shown("Beetle"))
                return true;
        }
        return false;
    }

    public void Dispose()
    {
        System.Console.SetOut(console);
    }
}
