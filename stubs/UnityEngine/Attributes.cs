// Stands in for the Unity engine (not rebuilt here): editor attributes, which do nothing here.
using System;

namespace UnityEngine
{
    public class CreateAssetMenuAttribute : Attribute
    {
        public string fileName;
        public string menuName;
        public int order;
    }

    public class SerializeField : Attribute { }
    public class HideInInspector : Attribute { }
    public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
    public class SpaceAttribute : Attribute { public SpaceAttribute(float height) { } }
    public class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute { public RequireComponent(Type type) { } }
    public class ExecuteInEditMode : Attribute { }
    public class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
    public class ContextMenu : Attribute { public ContextMenu(string itemName) { } }
}

namespace UnityEngine.Assertions
{
    /// <summary>Imported by FlagCtrl, nothing called.</summary>
    internal class Assert { }
}
