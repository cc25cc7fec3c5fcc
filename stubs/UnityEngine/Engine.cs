// Stands in for the Unity engine (not rebuilt here): the player loop that the start drives.
// It holds the loaded scene, runs the scripts' lifecycle by name, the frames, timers,
// coroutines and scene loads.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.Events;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        internal class Timer
        {
            public MonoBehaviour owner;
            public string method;
            public UnityAction action;
            public float time;
            public float repeat;
        }

        internal class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator steps;
        }

        /// <summary>
        /// What each scene index holds: the start registers a builder per index.
        /// </summary>
        public static readonly Dictionary<int, Action> Scenes = new Dictionary<int, Action>();
        public static int LoadedScene = -1;

        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<Behaviour> behaviours = new List<Behaviour>();
        internal static List<Timer> timers = new List<Timer>();
        internal static List<Routine> coroutines = new List<Routine>();
        internal static List<AsyncOperation> loads = new List<AsyncOperation>();
        internal static bool loading;

        static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

        /// <summary>
        /// Unloads the scene (OnDisable, OnDestroy), builds the one registered at index, then wakes
        /// its active objects: Awake and OnEnable, parents before children.
        /// </summary>
        public static void LoadScene(int index)
        {
            foreach (var o in objects.ToArray())
                if (o.transform.parent == null && o.activeInHierarchy)
                    Deactivate(o);
            foreach (var b in behaviours.ToArray())
                if (b.awoken)
                    Call(b, "OnDestroy");
            foreach (var o in objects)
                o.destroyed = true;
            objects.Clear();
            behaviours.Clear();
            timers.Clear();
            coroutines.Clear();
            loading = true;
            try
            {
                Scenes[index]();
            }
            finally
            {
                loading = false;
            }
            LoadedScene = index;
            Debug.Log("scene " + index + " loaded");
            foreach (var o in objects.ToArray())
                if (o.transform.parent == null && o.activeInHierarchy)
                    Activate(o);
        }

        /// <summary>
        /// One frame: Start, Update, due timers, coroutine steps, then scene loads.
        /// </summary>
        public static void Frame()
        {
            // Each frame lasts exactly 1/rate here, whereas Unity's deltaTime is the measured
            // duration of the previous frame.
            Time.deltaTime = 1f / FrameRate;
            Time.time += Time.deltaTime;
            foreach (var b in behaviours.ToArray())
            {
                if (b.awoken && !b.started && !b.destroyed && b.enabled && b.gameObject.activeInHierarchy)
                {
                    b.started = true;
                    Call(b, "Start");
                }
            }
            foreach (var b in behaviours.ToArray())
                if (b.started && !b.destroyed && b.enabled && b.gameObject.activeInHierarchy)
                    Call(b, "Update");
            foreach (var t in timers.ToArray())
            {
                if (t.time > Time.time + 0.0001f || !timers.Contains(t))
                    continue;
                if (t.repeat > 0)
                    t.time += t.repeat;
                else
                    timers.Remove(t);
                if (t.action != null)
                    t.action();
                else if (!t.owner.destroyed)
                    Call(t.owner, t.method);
            }
            foreach (var r in coroutines.ToArray())
            {
                if (r.owner.destroyed || !r.owner.gameObject.activeInHierarchy || !r.steps.MoveNext())
                    coroutines.Remove(r);
            }
            foreach (var op in loads.ToArray())
            {
                if (op.progress < 0.9f)
                    op.progress = 0.9f;
                else if (op.allowSceneActivation)
                {
                    loads.Remove(op);
                    LoadScene(op.sceneIndex);
                    op.progress = 1f;
                    op.isDone = true;
                }
            }
        }

        /// <summary>
        /// Runs the frames of that much game time.
        /// </summary>
        public static void Run(float seconds)
        {
            int frames = (int)Math.Round(seconds * FrameRate);
            for (int i = 0; i < frames; i++)
                Frame();
        }

        /// <summary>
        /// The rate the game sets, else the engine's default of 60.
        /// </summary>
        static int FrameRate
        {
            get { return Application.targetFrameRate > 0 ? Application.targetFrameRate : 60; }
        }

        internal static void Schedule(MonoBehaviour owner, string method, UnityAction action, float delay, float repeat)
        {
            timers.Add(new Timer { owner = owner, method = method, action = action, time = Time.time + delay, repeat = repeat });
        }

        internal static void Wake(Behaviour b)
        {
            if (!b.awoken)
            {
                b.awoken = true;
                Call(b, "Awake");
            }
            if (b.enabled && b.gameObject.activeInHierarchy)
                Call(b, "OnEnable");
        }

        internal static void Activate(GameObject go)
        {
            foreach (var c in go.components.ToArray())
                if (c is Behaviour && go.activeInHierarchy)
                    Wake((Behaviour)c);
            foreach (var t in go.transform.children.ToArray())
                if (t.gameObject.activeInHierarchy)
                    Activate(t.gameObject);
        }

        internal static void Deactivate(GameObject go)
        {
            foreach (var c in go.components.ToArray())
                if (c is Behaviour && ((Behaviour)c).awoken && ((Behaviour)c).enabled)
                    Call(c, "OnDisable");
            foreach (var t in go.transform.children.ToArray())
                if (t.gameObject.activeSelf)
                    Deactivate(t.gameObject);
        }

        /// <summary>
        /// Calls a method by name, private ones too, with no argument or the one given. An
        /// exception is printed and the frame goes on, as in the engine.
        /// </summary>
        internal static void Call(object target, string name, object arg = null)
        {
            var type = target.GetType();
            string key = type.FullName + "." + name;
            MethodInfo method;
            if (!methods.TryGetValue(key, out method))
            {
                for (var t = type; method == null && t != null && t != typeof(Object); t = t.BaseType)
                    foreach (var m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (m.Name == name && m.GetParameters().Length <= 1)
                            method = m;
                methods[key] = method;
            }
            if (method == null)
                return;
            try
            {
                method.Invoke(target, method.GetParameters().Length == 1 ? new[] { arg } : null);
            }
            catch (TargetInvocationException e)
            {
                Debug.Log("exception in " + type.Name + "." + name + ": " + e.InnerException);
            }
        }
    }
}
