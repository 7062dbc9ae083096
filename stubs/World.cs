// Stand-in for the Unity engine (not the engine): the one scene, its frame loop and its messages.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class World
    {
        internal const float Step = 0.02f;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> pendingAwake = new List<MonoBehaviour>();
        internal static readonly List<Object> destroyQueue = new List<Object>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        internal static int frameCount;

        internal class Invocation
        {
            internal MonoBehaviour owner;
            internal string method;
            internal float due, repeat;
        }

        internal static bool Alive(Component c) => c != null && c.gameObject.inScene;

        internal static List<Collider> Colliders()
        {
            var list = new List<Collider>();
            foreach (var g in objects)
                if (g.inScene && g.activeInHierarchy)
                    foreach (var c in g.components)
                        if (c is Collider col && col.enabled && !col.destroyed) list.Add(col);
            return list;
        }

        static List<MonoBehaviour> Running()
        {
            var list = new List<MonoBehaviour>();
            foreach (var g in objects.ToArray())
                if (g.inScene && g.activeInHierarchy)
                    foreach (var c in g.components)
                        if (c is MonoBehaviour b && b.enabled && !b.destroyed) list.Add(b);
            return list;
        }

        internal static void Frame()
        {
            frameCount++;
            // Each frame advances time by exactly 0.02 s, so after 50 frames Time.time is 1.0; in
            // Unity deltaTime is the measured length of the frame and varies.
            Time.time = frameCount * Step;
            Time.deltaTime = Step;
            Input.BeginFrame();
            foreach (var b in pendingAwake.ToArray())
            {
                if (!Alive(b)) pendingAwake.Remove(b);
                else if (b.gameObject.activeInHierarchy) Awake(b);
            }
            var running = Running();
            foreach (var b in running)
                if (!b.started && Alive(b) && b.enabled && b.gameObject.activeInHierarchy) { b.started = true; Call(b, "Start", new object[0]); }
            foreach (var b in running)
                if (b.started && Alive(b) && b.enabled && b.gameObject.activeInHierarchy) Call(b, "Update", new object[0]);
            foreach (var i in invokes.ToArray())
            {
                if (!Alive(i.owner)) { invokes.Remove(i); continue; }
                if (i.due > Time.time + 1e-4f || !invokes.Contains(i)) continue;
                if (i.repeat > 0) i.due += i.repeat; else invokes.Remove(i);
                Call(i.owner, i.method, new object[0]);
            }
            foreach (var c in coroutines.ToArray())
            {
                if (c.done || !Alive(c.owner) || !c.owner.gameObject.activeInHierarchy) { coroutines.Remove(c); continue; }
                if (c.Ready) c.Step();
            }
            // Physics and its contact messages run here, after Update, Invoke and coroutines,
            // whereas Unity runs the physics step and its collision callbacks before Update.
            Physics.Step();
            EndFrame();
        }

        static void EndFrame()
        {
            while (destroyQueue.Count > 0)
            {
                var obj = destroyQueue[0];
                destroyQueue.RemoveAt(0);
                if (obj is GameObject g) DestroyObject(g);
                else if (obj is Component c && !(c is Transform)) { c.gameObject.components.Remove(c); c.destroyed = true; }
            }
            if (Application.requestedLevel != null)
            {
                foreach (var g in objects.ToArray()) if (g.inScene) DestroyObject(g);
                Application.loadedLevelName = Application.requestedLevel;
                StandIn.Host.LevelsLoaded.Add(Application.requestedLevel);
                Application.requestedLevel = null;
            }
            coroutines.RemoveAll(c => !Alive(c.owner));
            invokes.RemoveAll(i => !Alive(i.owner));
        }

        static void DestroyObject(GameObject g)
        {
            if (g.destroyed) return;
            foreach (var child in g.transform.children.ToArray()) DestroyObject(child.gameObject);
            g.transform.SetParentLocal(null);
            g.destroyed = true;
            // Components are only marked destroyed; no OnDisable or OnDestroy message is sent,
            // whereas Unity sends OnDestroy to each script on a destroyed object.
            foreach (var c in g.components) c.destroyed = true;
            objects.Remove(g);
        }

        static void Awake(MonoBehaviour b)
        {
            pendingAwake.Remove(b);
            if (b.awoken) return;
            b.awoken = true;
            Call(b, "Awake", new object[0]);
        }

        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        static MethodInfo Find(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out var m)) return m;
            for (var t = type; t != null && m == null; t = t.BaseType)
                foreach (var candidate in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (candidate.Name == name && candidate.GetParameters().Length <= 1) { m = candidate; break; }
            return methods[(type, name)] = m;
        }

        /// <summary>Calls the message on the behaviour if it has it, converting the value to the parameter's type; a routine runs as a coroutine.</summary>
        internal static void Call(MonoBehaviour b, string name, object[] args)
        {
            var m = Find(b.GetType(), name);
            if (m == null) return;
            var ps = m.GetParameters();
            object[] pass = new object[ps.Length];
            if (ps.Length == 1)
            {
                var value = args.Length > 0 ? args[0] : null;
                var pt = ps[0].ParameterType;
                pass[0] = value == null || pt.IsInstanceOfType(value) ? value : Convert.ChangeType(value, pt);
            }
            object result;
            try { result = m.Invoke(b, pass); }
            catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); throw; }
            if (result is IEnumerator routine) b.StartCoroutine(routine);
        }

        internal static void Send(GameObject g, string name, object[] args)
        {
            foreach (var c in g.components.ToArray())
                if (c is MonoBehaviour b && !b.destroyed) Call(b, name, args);
        }

        internal static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            var source = original as GameObject ?? ((Component)original).gameObject;
            var map = new Dictionary<Object, Object>();
            var copy = Clone(source, null, map);
            copy.name = source.name + "(Clone)";
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            foreach (var kv in map)
                if (kv.Value is MonoBehaviour b) Remap(b, map);
            foreach (var kv in map)
                if (kv.Value is MonoBehaviour b && b.gameObject.activeInHierarchy) Awake(b);
            return map[original];
        }

        static GameObject Clone(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            var g = new GameObject(source.name, false) { tag = source.tag, active = source.active };
            map[source] = g;
            foreach (var c in source.components)
            {
                var copy = (Component)c.ShallowCopy();
                copy.go = g;
                if (copy is Transform t) { t.children = new List<Transform>(); t.parentTransform = null; t.SetParentLocal(parent); }
                if (copy is MonoBehaviour b) { b.awoken = false; b.started = false; }
                g.components.Add(copy);
                map[c] = copy;
            }
            foreach (var child in source.transform.children.ToArray()) Clone(child.gameObject, g.transform, map);
            return g;
        }

        // A copied field that pointed into the original's hierarchy points into the copy.
        static void Remap(MonoBehaviour b, Dictionary<Object, Object> map)
        {
            for (var t = b.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    var value = f.GetValue(b);
                    if (value is Object o && map.TryGetValue(o, out var mapped)) f.SetValue(b, mapped);
                    else if (value is System.Array a && typeof(Object).IsAssignableFrom(a.GetType().GetElementType()))
                    {
                        var copy = (System.Array)a.Clone();
                        for (int i = 0; i < copy.Length; i++)
                            if (copy.GetValue(i) is Object e && map.TryGetValue(e, out var m)) copy.SetValue(m, i);
                        f.SetValue(b, copy);
                    }
                }
        }
    }
}
