// Lays out scene objects with their inspector values: the part of the engine that Unity's scene
// files would do.
using System;
using UnityEngine;
using UnityEngine.UI;

public static class Build
{
    /// <summary>A new object under parent at local position (0, 0, 0); ui makes its transform a RectTransform.</summary>
    public static GameObject Make(string name, Transform parent = null, string tag = null, bool active = true, bool ui = false)
    {
        var g = ui ? new GameObject(name, typeof(RectTransform)) : new GameObject(name);
        if (parent != null) g.transform.SetParent(parent, false);
        if (tag != null) g.tag = tag;
        if (!active) g.SetActive(false);
        return g;
    }

    /// <summary>Adds a component and sets its inspector values.</summary>
    public static T Add<T>(this GameObject g, Action<T> set = null) where T : Component
    {
        var c = g.AddComponent<T>();
        set?.Invoke(c);
        return c;
    }

    /// <summary>A UI object with one component, such as a Slider.</summary>
    public static T Ui<T>(string name, Transform parent) where T : Component => Make(name, parent, ui: true).Add<T>();

    public static Text Label(string name, Transform parent, string text = "") =>
        Make(name, parent, ui: true).Add<Text>(t => t.text = text);

    public static Vector3 At(float x, float y, float z) => new Vector3(x, y, z);
}
