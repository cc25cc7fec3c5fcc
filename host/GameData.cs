/*
 * Parses a text file of pipe-separated records, one per line, whose first field picks the kind:
 * letter, chip or text. Lines of any other kind, blank ones included, are skipped. Letter builds
 * each letter and hands its page and stroke fields to Page and Strokes, with every number read
 * through Number. Art and Clip also make the placeholders that the scene builder uses.
 */
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

/// <summary>
/// Reads the game's data file into what the scene holds: the letters, the achievement chips and
/// the strings of the TrStrings. Art and sound are blank placeholders named after what they
/// stand for; every clip lasts one second.
/// </summary>
public class GameData
{
    public LettersData Letters = ScriptableObject.CreateInstance<LettersData>();
    public ChipsData Chips = ScriptableObject.CreateInstance<ChipsData>();

    /// <summary>
    /// The strings of each key: Spanish first, then English.
    /// </summary>
    public Dictionary<string, List<string>[]> Texts = new Dictionary<string, List<string>[]>();

    public GameData(string path)
    {
        Letters.Data = new List<LettersData.Letter>();
        Chips.data = new List<ChipsData.Chip>();
        foreach (var line in File.ReadAllLines(path))
        {
            string[] f = line.Split('|');
            if (f[0] == "letter")
            {
                Letters.Data.Add(Letter(f));
            }
            else if (f[0] == "chip")
            {
                Chips.data.Add(new ChipsData.Chip { Active = Art("chip " + f[1] + " on"), Inactive = Art("chip " + f[1] + " off") });
            }
            else if (f[0] == "text")
            {
                // Repeated keys append, so a key's Spanish and English lists stay parallel: the
                // n-th text line of a key gives index n in both.
                if (!Texts.ContainsKey(f[1]))
                    Texts[f[1]] = new[] { new List<string>(), new List<string>() };
                Texts[f[1]][0].Add(f[2]);
                Texts[f[1]][1].Add(f[3]);
            }
        }
    }

    public static Sprite Art(string name)
    {
        var sprite = Sprite.Create(new Texture2D(1, 1, TextureFormat.ARGB32, false), new Rect(0, 0, 1, 1), new Vector2(0.5f, 0.5f));
        sprite.name = name;
        return sprite;
    }

    public static AudioClip Clip(string name)
    {
        return AudioClip.Create(name, 44100, 1, 44100, false);
    }

    /// <summary>
    /// A letter line's fields are: name, Spanish-only flag (only "1" sets it), three
    /// space-separated colour components, English page words, Spanish page words, capital strokes,
    /// lowercase strokes. page keeps English at index 0 and Spanish at 1, the reverse of Texts.
    /// </summary>
    static LettersData.Letter Letter(string[] f)
    {
        string n = f[1];
        float[] c = f[3].Split(' ').Select(Number).ToArray();
        return new LettersData.Letter
        {
            LetterCapImage = Art(n + " capital"),
            LetterCapFillImage = Art(n + " capital filled"),
            LetterLowerImage = Art(n + " lowercase"),
            LetterLowFillImage = Art(n + " lowercase filled"),
            LetterTraceColor = new Color(c[0], c[1], c[2]),
            OnlySpanish = f[2] == "1",
            BadgetActive = Art("badge " + n + " on"),
            BadgetInactive = Art("badge " + n + " off"),
            page = new[] { Page(n + " (en)", f[4]), Page(n + " (es)", f[5]) },
            LetterCapTrace = Strokes(f[6]),
            LetterLowerTrace = Strokes(f[7]),
        };
    }

    /// <summary>
    /// The words are split on ';'. The first names the puzzle and photo, the second the stamp and
    /// its word clip, and the third the country and flag. Fewer than three parts throws.
    /// </summary>
    static LettersData.PageData Page(string letter, string words)
    {
        string[] w = words.Split(';');
        return new LettersData.PageData
        {
            LetterAudio = Clip("say " + letter),
            Circular = Art("puzzle " + w[0]),
            StrCircular = w[0],
            CircularAudio = Clip("say " + w[0]),
            Photo = Art("photo " + w[0]),
            PhotoName = w[0],
            PhotoAudio = Clip("say " + w[0]),
            Stamp = Art("stamp " + w[1]),
            StampName = w[1],
            StampAudio = Clip("say " + w[1]),
            Audio = Clip("word " + w[1]),
            Flag = Art("flag " + w[2]),
            CountryName = w[2],
            CountryAudio = Clip("say " + w[2]),
        };
    }

    /// <summary>
    /// Strokes are split on '/', points on single spaces, and coordinates on a comma. For example,
    /// "0,0 1,2/3,3" gives two strokes, the first of two points and the second of one.
    /// </summary>
    static List<LettersData.Trace> Strokes(string field)
    {
        return field.Split('/').Select(stroke => new LettersData.Trace
        {
            points = stroke.Split(' ').Select(p => new Vector2(Number(p.Split(',')[0]), Number(p.Split(',')[1]))).ToList(),
        }).ToList();
    }

    /// <summary>
    /// This uses the invariant culture, so "0.5" reads the same on a machine whose locale uses a
    /// decimal comma.
    /// </summary>
    static float Number(string text)
    {
        return float.Parse(text, CultureInfo.InvariantCulture);
    }
}
