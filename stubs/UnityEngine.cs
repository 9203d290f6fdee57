// Stand-in for the Unity engine, not the engine: only the members that src/ and the example call.
// It keeps the engine's order of lifecycle messages, loads scenes at the end of a frame, runs
// coroutines on game time and keeps PlayerPrefs in a plain text file.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

/// <summary>The player loop: the scenes it can make, the loaded one and its objects.</summary>
public static class Engine
{
    public static readonly Dictionary<string, Action> scenes = new();
    public static string sceneName;
    public static List<GameObject> objects = new();
    internal static string sceneToLoad;
    static readonly List<(IEnumerator routine, float wake)> coroutines = new();

    internal static void Step(IEnumerator routine)
    {
        if (routine.MoveNext())
            coroutines.Add((routine, Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
    }

    public static void EndFrame()
    {
        foreach (var c in coroutines.Where(c => c.wake <= Time.time).ToList()) { coroutines.Remove(c); Step(c.routine); }
        if (sceneToLoad != null)
        {
            SendAll("OnDisable");
            sceneName = sceneToLoad;
            sceneToLoad = null;
            objects = new();
            coroutines.Clear();
            scenes[sceneName]();
            SendAll("OnEnable");
        }
        SendAll("Start");
    }

    static void SendAll(string message)
    {
        foreach (var o in objects.Where(o => o.activeInHierarchy)) o.Send(message);
    }
}

public class GameObject
{
    public string name;
    public Transform transform { get; }
    public bool activeSelf { get; private set; } = true;
    readonly List<Component> components = new();

    public GameObject(string name)
    {
        this.name = name;
        transform = AddComponent<Transform>();
        Engine.objects.Add(this);
    }

    public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

    public T AddComponent<T>() where T : Component, new()
    {
        var component = new T { gameObject = this };
        components.Add(component);
        return component;
    }

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    public void SetActive(bool value)
    {
        var before = Engine.objects.Where(o => o.activeInHierarchy).ToList();
        activeSelf = value;
        foreach (var o in Engine.objects.Where(o => before.Contains(o) != o.activeInHierarchy).ToList())
            o.Send(value ? "OnEnable" : "OnDisable");
    }

    internal void Send(string message) => components.OfType<MonoBehaviour>().ToList().ForEach(s => s.Receive(message));

    public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);

    public static implicit operator bool(GameObject o) => o != null;
}

public class Component
{
    public GameObject gameObject { get; internal set; }
    public Transform transform => gameObject.transform;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class Transform : Component
{
    readonly List<Transform> children = new();
    public Transform parent { get; private set; }

    /// <summary>
    /// A null parent throws here, where Unity moves the object to the root, and the old parent
    /// keeps it in its children.
    /// </summary>
    public void SetParent(Transform newParent) => (parent = newParent).children.Add(this);
    public Transform Find(string name) => children.FirstOrDefault(c => c.gameObject.name == name);
}

public class MonoBehaviour : Component
{
    bool awoken, enabledNow, started;

    /// <summary>A lifecycle message, by name: Awake before the first OnEnable.</summary>
    internal void Receive(string message)
    {
        if (message == "OnEnable")
        {
            if (enabledNow) return;
            enabledNow = true;
            if (!awoken) { awoken = true; Call("Awake"); }
        }
        else if (message == "OnDisable") { if (!enabledNow) return; enabledNow = false; }
        else if (message == "Start") { if (started) return; started = true; }
        Call(message);
    }

    object Call(string method) => GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
        ?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);

    public void StartCoroutine(string methodName) => Engine.Step((IEnumerator)Call(methodName));
}

public class Sprite { }

public record WaitForSeconds(float seconds);

public static class Time
{
    public static float timeScale = 1;
    /// <summary>
    /// This is a writable field in the stub so input can advance it, while Unity's Time.time is
    /// read-only.
    /// </summary>
    public static float time;
}

public static class AudioListener
{
    public static float volume = 1;
    public static bool pause;
}

public static class PlayerPrefs
{
    const string path = "PlayerPrefs.txt";
    static Dictionary<string, int> values;
    static Dictionary<string, int> Values => values ??= File.Exists(path)
        ? File.ReadAllLines(path).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1])) : new();

    public static int GetInt(string key, int defaultValue = 0) => Values.TryGetValue(key, out var value) ? value : defaultValue;

    public static void SetInt(string key, int value)
    {
        Values[key] = value;
        // Rewrites the file on every SetInt, where Unity writes to disk on Save or on quit.
        File.WriteAllLines(path, values.Select(p => p.Key + "=" + p.Value));
    }
}

public static class Application
{
    public static bool isQuitting { get; private set; }
    /// <summary>
    /// Only sets a flag that the example's loop reads, where Unity closes the player.
    /// </summary>
    public static void Quit() => isQuitting = true;
    public static void OpenURL(string url) => Console.WriteLine("OpenURL " + url);
}
