// The host's part for the tests: builds the objects a scene's scripts look up, in place of Unity's scene files.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using StandIn;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

static class Scene
{
    /// <summary>Empties the stand-in, points PlayerPrefs at a new file (unless kept) and sets the game's statics back to their first values.</summary>
    public static void Reset(string level = "", bool keepPrefs = false)
    {
        Host.Reset(level);
        if (!keepPrefs) Environment.SetEnvironmentVariable("PLAYERPREFS_PATH", Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".txt"));
        if (firstValues == null)
        {
            firstValues = new Dictionary<FieldInfo, object>();
            foreach (var type in typeof(PlayerScript).Assembly.GetTypes())
                foreach (var f in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                    if (!f.IsLiteral && !f.IsInitOnly) firstValues[f] = f.GetValue(null);
        }
        foreach (var kv in firstValues) kv.Key.SetValue(null, kv.Value is UnityScript.Lang.Array ? new UnityScript.Lang.Array() : kv.Value);
    }

    static Dictionary<FieldInfo, object> firstValues;

    /// <summary>A scene object with the given components, under parent when one is given.</summary>
    public static GameObject Make(string name, GameObject parent, params Type[] components)
    {
        var g = new GameObject(name);
        if (parent != null) g.transform.parent = parent.transform;
        foreach (var t in components) g.AddComponent(t);
        return g;
    }

    public static GameObject Make(string name, params Type[] components) => Make(name, null, components);

    /// <summary>A prefab: kept out of the scene until a script instantiates it.</summary>
    public static GameObject Prefab(string name, params Type[] components)
    {
        var g = Host.Prefab(name);
        foreach (var t in components) g.AddComponent(t);
        return g;
    }

    /// <summary>The mouse events the engine sends to a GUI element that is pressed and released.</summary>
    public static void Click(GameObject g)
    {
        g.SendMessage("OnMouseEnter");
        g.SendMessage("OnMouseDown");
        g.SendMessage("OnMouseUp");
    }

    /// <summary>Runs frames until the condition holds; false when max frames pass first.</summary>
    public static bool RunUntil(Func<bool> condition, int max = 3000)
    {
        for (int i = 0; i < max; i++)
        {
            if (condition()) return true;
            Host.Frame();
        }
        return condition();
    }
}
