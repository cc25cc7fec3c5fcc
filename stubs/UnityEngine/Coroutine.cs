// Stands in for the Unity engine (not rebuilt here): a running coroutine.
using System.Collections;

namespace UnityEngine
{
    public class Coroutine
    {
    }
}
