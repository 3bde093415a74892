// Stand-in for the Unity engine: only what src/, stubs/ and example/ call, with Unity's frame loop for the host.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine;

public class Object
{
    public virtual string name { get; set; }

    /// <summary>
    /// Removes the object at once, leaves its children in the scene and accepts only GameObjects,
    /// unlike Unity, which destroys at frame end, takes children with it and also destroys
    /// components.
    /// </summary>
    public static void Destroy(Object obj)
    {
        GameObject gameObject = (GameObject)obj;
        gameObject.transform.parent = null;
        Engine.scene.Remove(gameObject);
    }

    public static void DontDestroyOnLoad(Object target)
    {
        if (target is GameObject gameObject) { gameObject.kept = true; }
    }

    /// <summary>
    /// Returns a new empty GameObject with no copied components, unlike Unity, which clones the
    /// original.
    /// </summary>
    public static Object Instantiate(Object original)
    {
        return new GameObject(original.name + "(Clone)");
    }
}

public class Component : Object
{
    public GameObject gameObject;
    public Transform transform { get { return gameObject.transform; } }
    public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
    public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
}

public class MonoBehaviour : Component
{
    internal int step;
}

public class GameObject : Object
{
    internal bool kept;
    internal List<Component> components = new List<Component>();
    public Transform transform;
    public bool activeSelf { get; private set; } = true;

    public GameObject(string name)
    {
        this.name = name;
        transform = AddComponent<Transform>();
        Engine.scene.Add(this);
    }

    public static GameObject Find(string name)
    {
        return Engine.scene.Find(g => g.activeSelf && g.name == name);
    }

    public T GetComponent<T>() where T : Component { return components.Find(c => c is T) as T; }

    /// <summary>
    /// Awake waits for the next Engine.Frame here, unlike Unity, which runs it inside AddComponent.
    /// </summary>
    public T AddComponent<T>() where T : Component, new()
    {
        T component = new T();
        component.gameObject = this;
        components.Add(component);
        return component;
    }

    public void SetActive(bool value) { activeSelf = value; }

    public void SendMessage(string methodName, object value)
    {
        foreach (Component component in components.ToArray()) { Engine.Call(component, methodName, value); }
    }
}

// Unity's own loop, for the host alone.
public static class Engine
{
    internal static List<GameObject> scene = new List<GameObject>();
    static string[] steps = { "Awake", "Start", "Update" };

    public static void Frame()
    {
        foreach (GameObject gameObject in scene.ToArray())
            foreach (Component component in gameObject.components.ToArray())
                if (component is MonoBehaviour script)
                    for (int i = script.step; i < 3 && gameObject.activeSelf && scene.Contains(gameObject); i++)
                    {
                        script.step = Math.Min(i + 1, 2);
                        Call(script, steps[i], null);
                    }
    }

    public static void Unload() { scene.RemoveAll(g => !g.kept); }

    internal static void Call(Component component, string methodName, object value)
    {
        MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        if (method != null) { method.Invoke(component, method.GetParameters().Length == 0 ? null : new[] { value }); }
    }
}

public class Transform : Component
{
    Transform mParent;
    List<Transform> children = new List<Transform>();
    public Vector3 localPosition;
    public Vector3 localScale = Vector3.one;
    public Quaternion rotation;

    public Transform parent
    {
        get { return mParent; }
        set
        {
            if (mParent != null) { mParent.children.Remove(this); }
            mParent = value;
            if (value != null) { value.children.Add(this); }
        }
    }

    public List<Transform>.Enumerator GetEnumerator() { return children.GetEnumerator(); }
}

public struct Vector2
{
    public float x, y;
    public Vector2(float x, float y) { this.x = x; this.y = y; }
    public static Vector2 up { get { return new Vector2(0, 1); } }

    public static float Angle(Vector2 from, Vector2 to)
    {
        return (float)(Math.Abs(Math.Atan2(from.x * to.y - from.y * to.x, from.x * to.x + from.y * to.y)) * 180 / Math.PI);
    }

    public static float Distance(Vector2 a, Vector2 b) { return (float)Math.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y)); }
}

public struct Vector3
{
    public float x, y, z;
    public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
    public static Vector3 one { get { return new Vector3(1, 1, 1); } }
}

public struct Quaternion
{
    public Vector3 eulerAngles;

    public static Quaternion Euler(float x, float y, float z)
    {
        return new Quaternion { eulerAngles = new Vector3(Wrap(x), Wrap(y), Wrap(z)) };
    }

    static float Wrap(float angle) { return (angle % 360 + 360) % 360; }
}

public static class Mathf
{
    public static bool Approximately(float a, float b) { return Math.Abs(a - b) < 1e-5f; }
    public static float Abs(float f) { return Math.Abs(f); }
}

/// <summary>
/// Fixed at 0.02 seconds a frame, unlike Unity, which measures each frame.
/// </summary>
public static class Time { public static float deltaTime = 0.02f; }

public static class Input { public static Vector3 mousePosition; }

public static class Random
{
    public static int Range(int min, int max) { return System.Random.Shared.Next(min, max); }
}

public static class Debug { public static void Log(object message) { Console.WriteLine(message); } }

public static class PlayerPrefs
{
    /// <summary>
    /// Kept in memory only, unlike Unity, which saves values between runs.
    /// </summary>
    static Dictionary<string, int> ints = new Dictionary<string, int>();
    public static int GetInt(string key) { return ints.GetValueOrDefault(key); }
    public static void SetInt(string key, int value) { ints[key] = value; }
}

public class Camera : Component
{
    /// <summary>
    /// Returns the position unchanged, unlike Unity, which projects it onto the screen.
    /// </summary>
    public Vector3 WorldToScreenPoint(Vector3 position) { return position; }
}

public class Collider : Component { }

public class AudioClip : Object { }

public class AudioSource : Component
{
    public AudioClip clip;
    public float volume = 1, minDistance = 1, dopplerLevel = 1;
    public bool loop;
    public void Play() { }
}

public class SerializeField : Attribute { }

public static class Resources
{
    public static Object Load(string path, Type systemTypeInstance)
    {
        if (!File.Exists(Path.Combine(AppContext.BaseDirectory, "Resources", path + ".prefab"))) { return null; }
        GameObject asset = new GameObject(Path.GetFileName(path));
        Engine.scene.Remove(asset);
        return asset;
    }
}
