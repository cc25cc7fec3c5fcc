// Stands in for the Unity engine (not rebuilt here): a scene object with its components.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// SendMessage gives no error when no script has the method, unlike Unity, whose default
    /// requires a receiver.
    /// </summary>
    public class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        internal bool active = true;
        public Transform transform;

        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            bool rect = Array.IndexOf(components, typeof(RectTransform)) >= 0;
            transform = rect ? new RectTransform() : new Transform();
            transform.gameObject = this;
            this.components.Add(transform);
            Engine.objects.Add(this);
            foreach (var type in components)
                if (!typeof(Transform).IsAssignableFrom(type))
                    AddComponent(type);
        }

        public bool activeSelf { get { return active; } }

        public bool activeInHierarchy
        {
            get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            if (active == value)
                return;
            bool was = activeInHierarchy;
            if (!value && was)
                Engine.Deactivate(this);
            active = value;
            if (value && activeInHierarchy && !Engine.loading)
                Engine.Activate(this);
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            // RequireComponent attributes are ignored here, unlike Unity, which also adds the
            // components the new one requires.
            var component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            // As the engine's serializer does, every public event field starts with an event.
            foreach (var field in type.GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public))
                if (typeof(Events.UnityEventBase).IsAssignableFrom(field.FieldType) && field.GetValue(component) == null)
                    field.SetValue(component, Activator.CreateInstance(field.FieldType));
            components.Add(component);
            if (component is Behaviour)
            {
                Engine.behaviours.Add((Behaviour)component);
                if (activeInHierarchy && !Engine.loading)
                    Engine.Wake((Behaviour)component);
            }
            return component;
        }

        public T GetComponent<T>()
        {
            foreach (var c in components)
                if (c is T)
                    return (T)(object)c;
            return default(T);
        }

        public Component GetComponent(Type type)
        {
            foreach (var c in components)
                if (type.IsInstanceOfType(c))
                    return c;
            return null;
        }

        /// <summary>
        /// Calls the method of that name on every script of this object, private ones too.
        /// </summary>
        public void SendMessage(string methodName, object value = null)
        {
            foreach (var c in components.ToArray())
                if (c is MonoBehaviour)
                    Engine.Call(c, methodName, value);
        }

        /// <summary>
        /// The first active object of that name in the loaded scene, or null.
        /// </summary>
        public static GameObject Find(string name)
        {
            // The name is compared whole, so "Parent/Child" is not followed as a path, unlike
            // Unity, whose GameObject.Find accepts a hierarchy path.
            foreach (var o in Engine.objects)
                if (o.name == name && o.activeInHierarchy)
                    return o;
            return null;
        }

        internal GameObject Clone(Dictionary<Object, Object> map)
        {
            var copy = (GameObject)Copy();
            map[this] = copy;
            copy.components = new List<Component>();
            Engine.objects.Add(copy);
            foreach (var c in components)
            {
                var k = (Component)c.Copy();
                k.gameObject = copy;
                map[c] = k;
                copy.components.Add(k);
                if (k is Behaviour)
                {
                    ((Behaviour)k).awoken = ((Behaviour)k).started = false;
                    Engine.behaviours.Add((Behaviour)k);
                }
            }
            copy.transform = (Transform)map[transform];
            copy.transform.children = new List<Transform>();
            foreach (var child in transform.children)
            {
                var t = child.gameObject.Clone(map).transform;
                t.parentTransform = copy.transform;
                copy.transform.children.Add(t);
            }
            return copy;
        }
    }
}
