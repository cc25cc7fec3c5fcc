// Stands in for the Unity engine (not rebuilt here): an editor attribute, which does nothing here.
using System;

namespace UnityEngine
{
    public class HideInInspector : Attribute { }
}
