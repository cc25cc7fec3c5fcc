// Stands in for the Unity engine (not rebuilt here): the base of every engine object.
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.Events;

namespace UnityEngine
{
    public class Object
    {
        string objectName;
        internal bool destroyed;

        /// <summary>
        /// A component's name is its object's.
        /// </summary>
        public string name
        {
            get { return this is Component ? ((Component)this).gameObject.objectName : objectName; }
            set
            {
                if (this is Component)
                    ((Component)this).gameObject.objectName = value;
                else
                    objectName = value;
            }
        }

        public static implicit operator bool(Object o)
        {
            return o != null && !o.destroyed;
        }

        /// <summary>
        /// Copies the whole object with its children and components; references inside the copy
        /// point into the copy, and each UnityEvent is copied with its listeners.
        /// </summary>
        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            var map = new Dictionary<Object, Object>();
            GameObject source = original as GameObject ?? ((Component)(Object)original).gameObject;
            GameObject copy = source.Clone(map);
            foreach (var item in map.Values)
            {
                for (var type = item.GetType(); type != typeof(Object); type = type.BaseType)
                {
                    foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        object value = field.GetValue(item);
                        Object target;
                        if (value is Object && map.TryGetValue((Object)value, out target))
                            field.SetValue(item, target);
                        else if (value is UnityEventBase)
                            field.SetValue(item, ((UnityEventBase)value).Copy());
                    }
                }
            }
            copy.transform.SetParent(parent);
            if (copy.activeInHierarchy && !Engine.loading)
                Engine.Activate(copy);
            // The copy keeps the original's name, unlike Unity, which appends "(Clone)".
            return (T)map[original];
        }

        public static void Destroy(Object obj)
        {
            var component = obj as Component;
            // A GameObject passed here is left as it is, unlike Unity, which destroys it with its
            // children; a component goes at once, where Unity waits for the frame's end.
            if (component == null)
                return;
            if (component is Behaviour && ((Behaviour)component).awoken)
            {
                if (((Behaviour)component).enabled && component.gameObject.activeInHierarchy)
                    Engine.Call(component, "OnDisable");
                Engine.Call(component, "OnDestroy");
            }
            component.gameObject.components.Remove(component);
            component.destroyed = true;
        }

        internal Object Copy()
        {
            return (Object)MemberwiseClone();
        }
    }
}
