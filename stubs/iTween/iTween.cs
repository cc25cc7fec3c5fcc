// Replaces the iTween tween library (not served by a registry): ValueTo moves a Vector2 from
// "from" to "to" over "time" in game frames, calling "onstart", "onupdate" (with the value)
// and "oncomplete" by name on their target objects.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType
    {
        linear,
    }

    public enum LoopType
    {
        none,
    }

    Hashtable args;
    float elapsed;
    bool begun;

    public static Hashtable Hash(params object[] args)
    {
        var table = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2)
            table[args[i]] = args[i + 1];
        return table;
    }

    public static void ValueTo(GameObject target, Hashtable args)
    {
        target.AddComponent<iTween>().args = args;
    }

    void Update()
    {
        if (!begun)
        {
            begun = true;
            Send("onstart", null);
        }
        elapsed += Time.deltaTime;
        float time = (float)args["time"];
        float t = time > 0 ? Mathf.Clamp(elapsed / time, 0, 1) : 1;
        Vector2 from = (Vector2)args["from"], to = (Vector2)args["to"];
        Send("onupdate", from + (to - from) * t);
        if (t >= 1)
        {
            Destroy(this);
            Send("oncomplete", null);
        }
    }

    void Send(string callback, object value)
    {
        if (args.ContainsKey(callback))
            ((GameObject)args[callback + "target"]).SendMessage((string)args[callback], value);
    }
}
