using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// The typed input of the start, one command a line: tap NAME, drag NAME x,y x,y ..., key escape,
/// wait SECONDS, show NAME. Names are of active objects; drag points are in NAME's local space.
/// </summary>
public static class Commands
{
    public static void Run(string line)
    {
        string[] words = line.Split(new[] { ' ' }, System.StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0 || words[0].StartsWith("#"))
            return;
        Debug.Log("> " + line.Trim());
        GameObject target = words.Length > 1 ? GameObject.Find(words[1]) : null;
        if (words[0] == "wait" && words.Length > 1)
            Engine.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
        else if (words[0] == "key" && words.Length > 1 && words[1] == "escape")
        {
            Input.keyDown = KeyCode.Escape;
            Engine.Frame();
            Input.keyDown = KeyCode.None;
        }
        else if (target == null)
            Debug.Log(words.Length > 1 && words[0] != "key" ? "no active object named " + words[1] : "unknown command: " + line.Trim());
        else if (words[0] == "tap")
            Tap(target);
        else if (words[0] == "drag" && words.Length > 2)
            Drag(target, words.Skip(2).Select(Point).ToArray());
        else if (words[0] == "show")
            Show(target.transform, "");
        else
            Debug.Log("unknown command: " + line.Trim());
    }

    /// <summary>
    /// Pointer down, up and click on the object, then one frame.
    /// </summary>
    static void Tap(GameObject target)
    {
        var pointer = new PointerEventData { position = target.transform.position };
        Send<IPointerDownHandler>(target, h => h.OnPointerDown(pointer));
        Send<IPointerUpHandler>(target, h => h.OnPointerUp(pointer));
        Send<IPointerClickHandler>(target, h => h.OnPointerClick(pointer));
        Engine.Frame();
    }

    /// <summary>
    /// Presses at the first point, moves through the others one frame each, releases at the last.
    /// </summary>
    static void Drag(GameObject target, Vector2[] points)
    {
        var pointer = new PointerEventData();
        for (int i = 0; i < points.Length; i++)
        {
            Input.mousePosition = pointer.position = target.transform.position + (Vector3)points[i];
            Input.mouseHeld = true;
            if (i == 0)
                Send<IPointerDownHandler>(target, h => h.OnPointerDown(pointer));
            Engine.Frame();
        }
        Input.mouseHeld = false;
        Send<IPointerUpHandler>(target, h => h.OnPointerUp(pointer));
        Engine.Frame();
    }

    /// <summary>
    /// To the nearest object up from the target with an active, enabled handler, as the engine
    /// sends pointer events.
    /// </summary>
    static void Send<T>(GameObject target, System.Action<T> call)
    {
        for (var t = target.transform; t != null; t = t.parent)
        {
            T handler = t.GetComponent<T>();
            if (handler != null && ((Behaviour)(object)handler).enabled)
            {
                call(handler);
                return;
            }
        }
    }

    static Vector2 Point(string text)
    {
        string[] xy = text.Split(',');
        return new Vector2(float.Parse(xy[0], CultureInfo.InvariantCulture), float.Parse(xy[1], CultureInfo.InvariantCulture));
    }

    static void Show(Transform t, string indent)
    {
        string line = indent + t.name + (t.gameObject.activeSelf ? "" : " (inactive)");
        var rect = t as RectTransform;
        if (rect != null)
            line += " at " + rect.anchoredPosition;
        if (t.localEulerAngles.z != 0)
            line += " angle " + t.localEulerAngles.z.ToString("0.#", CultureInfo.InvariantCulture);
        var text = t.GetComponent<Text>();
        if (text != null)
            line += " \"" + text.text + "\"";
        var image = t.GetComponent<Image>();
        if (image != null && image.overrideSprite)
            line += " [" + image.overrideSprite.name + "]" + (image.enabled ? "" : " (image off)");
        var button = t.GetComponent<Button>();
        if (button != null && !button.interactable)
            line += " (locked)";
        var stroke = t.GetComponent<MyLineRenderer>();
        if (stroke != null)
            line += " drawn " + stroke.BezierSegmentsDraw.ToString("0.##", CultureInfo.InvariantCulture);
        Debug.Log(line);
        if (t.gameObject.activeSelf)
            for (int i = 0; i < t.childCount; i++)
                Show(t.GetChild(i), indent + "  ");
    }
}
