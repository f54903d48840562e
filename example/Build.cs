// What Unity's scene files and assets hold, made in code: objects, components, UI elements and blank
// placeholder art named as the game expects. Scene builders use these; no game logic lives here.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>Marks a static method of Scenes as the builder of the scene of that name.</summary>
[AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
public sealed class SceneAttribute : Attribute
{
    public readonly string Name;

    public SceneAttribute(string name) { Name = name; }
}

public static partial class Scenes
{
    private static readonly Dictionary<string, UnityEngine.Object> assets = new Dictionary<string, UnityEngine.Object>();

    /// <summary>Registers every [Scene] builder, as the build settings list the scenes.</summary>
    public static void Register()
    {
        assets.Clear();
        foreach (MethodInfo m in typeof(Scenes).GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
            foreach (SceneAttribute scene in m.GetCustomAttributes<SceneAttribute>())
                Engine.RegisterScene(scene.Name, (Action)Delegate.CreateDelegate(typeof(Action), m));
    }

    /// <summary>A blank placeholder sprite; one asset per name.</summary>
    public static Sprite Sprite(string name) { return Asset(name, () => new Sprite(name)); }

    /// <summary>A blank placeholder texture; one asset per name.</summary>
    public static Texture2D Texture(string name) { return Asset("texture " + name, () => new Texture2D(name)); }

    /// <summary>A material asset; one per name.</summary>
    public static Material Material(string name, Color color)
    {
        return Asset("material " + name, () => new Material(name) { color = color });
    }

    private static T Asset<T>(string key, Func<T> make) where T : UnityEngine.Object
    {
        if (!assets.TryGetValue(key, out UnityEngine.Object asset)) assets[key] = asset = make();
        return (T)asset;
    }

    /// <summary>A 3D object under a parent, at a local position.</summary>
    public static GameObject Obj(string name, GameObject parent = null, Vector3 position = default(Vector3))
    {
        GameObject g = new GameObject(name);
        if (parent != null) g.transform.SetParent(parent.transform, false);
        g.transform.localPosition = position;
        return g;
    }

    /// <summary>A visible, clickable 3D object: renderer with its material and a box collider.</summary>
    public static GameObject Solid(string name, GameObject parent, Color color, Vector3 position = default(Vector3))
    {
        GameObject g = Obj(name, parent, position);
        g.AddComponent<MeshRenderer>().sharedMaterial = new Material(name) { color = color };
        g.AddComponent<BoxCollider>();
        return g;
    }

    public static Camera MainCamera(Vector3 position)
    {
        GameObject g = Obj("Main Camera", null, position);
        g.tag = "MainCamera";
        return g.AddComponent<Camera>();
    }

    /// <summary>A UI element (RectTransform) under a parent.</summary>
    public static GameObject Ui(string name, GameObject parent = null)
    {
        GameObject g = new GameObject(name, typeof(RectTransform));
        if (parent != null) g.transform.SetParent(parent.transform, false);
        return g;
    }

    public static Text Label(string name, GameObject parent, string text = "")
    {
        Text t = Ui(name, parent).AddComponent<Text>();
        t.text = text;
        return t;
    }

    public static Image Picture(string name, GameObject parent, string sprite = null)
    {
        Image image = Ui(name, parent).AddComponent<Image>();
        if (sprite != null) image.sprite = Sprite(sprite);
        return image;
    }

    /// <summary>A button with its image, an optional label and the click wired as the scene file wires it.</summary>
    public static Button Btn(string name, GameObject parent, UnityAction onClick = null, string label = null, string sprite = null)
    {
        Image image = Picture(name, parent, sprite);
        Button button = image.gameObject.AddComponent<Button>();
        if (onClick != null) button.onClick.AddListener(onClick);
        if (label != null) Label("Text", image.gameObject, label);
        return button;
    }

    /// <summary>Pointer enter and exit wired to a script's methods, as an EventTrigger does.</summary>
    public static void Hover(GameObject g, UnityAction enter, UnityAction exit)
    {
        EventTrigger trigger = g.AddComponent<EventTrigger>();
        trigger.pointerEnter.AddListener(enter);
        trigger.pointerExit.AddListener(exit);
    }
}
