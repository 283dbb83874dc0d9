// Stand-in for the Unity engine: what src/ calls, and a player loop on game time that Engine.Run
// advances. Each change a player would see or hear is one console line.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public static class Engine
{
    /// <summary>
    /// Frames happen only inside Run, 20 ms of game time apart, unlike Unity, which runs frames on
    /// real time.
    /// </summary>
    const long FrameMs = 20;
    public static readonly Dictionary<string, Action> Scenes = new();
    internal static readonly List<GameObject> _objects = new();
    static readonly List<(IEnumerator routine, long due)> _routines = new();
    internal static bool _loading;
    static long _now;
    static long _nextFrame;

    public static void Say(string line) => Console.WriteLine(line);

    // A scene's first frame is at the game time it loads.
    public static void Run(float seconds)
    {
        long end = _now + (long)Math.Round(seconds * 1000);
        while (_nextFrame <= end)
        {
            _now = _nextFrame;
            _nextFrame += FrameMs;
            foreach (var b in _objects.Where(o => o.activeSelf).SelectMany(o => o.GetComponents<MonoBehaviour>()).Where(b => b.enabled).ToList())
            {
                if (!b._started)
                {
                    b._started = true;
                    b.Call("Start");
                }
                b.Call("Update");
            }
            for (int i; (i = _routines.FindIndex(r => r.due <= _now)) >= 0; )
            {
                var routine = _routines[i].routine;
                _routines.RemoveAt(i);
                Resume(routine);
            }
        }
        _now = end;
    }

    internal static void Resume(IEnumerator routine)
    {
        if (routine.MoveNext())
            _routines.Add((routine, _now + ((routine.Current as WaitForSeconds)?._ms ?? 1)));
    }

    internal static void Load(string sceneName)
    {
        // The scene is cleared, built and woken at once, while Unity's LoadScene finishes on the
        // next frame.
        _objects.Clear();
        _routines.Clear();
        _nextFrame = _now;
        _loading = true;
        Scenes[sceneName]();
        _loading = false;
        Say("scene " + sceneName + " loaded");
        _objects.Where(o => o.activeSelf).ToList().ForEach(o => o.Wake());
    }
}

public class GameObject
{
    readonly List<Component> _components = new();
    public string name;
    public string tag;
    public readonly Transform transform;

    public GameObject(string name)
    {
        this.name = name;
        transform = AddComponent<Transform>();
        Engine._objects.Add(this);
    }

    public bool activeSelf { get; private set; } = true;

    /// <summary>
    /// Hiding an object calls no OnDisable, unlike Unity.
    /// </summary>
    public void SetActive(bool value)
    {
        bool changed = activeSelf != value && !Engine._loading;
        activeSelf = value;
        if (changed)
        {
            Engine.Say(name + (value ? " shown" : " hidden"));
            if (value)
                Wake();
        }
    }

    internal void Wake()
    {
        foreach (var b in GetComponents<MonoBehaviour>())
        {
            if (!b._awake)
            {
                b._awake = true;
                b.Call("Awake");
            }
            if (b.enabled)
                b.Call("OnEnable");
        }
    }

    public T AddComponent<T>() where T : Component, new()
    {
        var component = new T { gameObject = this };
        _components.Add(component);
        return component;
    }

    public T GetComponent<T>() => GetComponents<T>().FirstOrDefault();
    public T[] GetComponents<T>() => _components.OfType<T>().ToArray();
    public static GameObject Find(string name) => Engine._objects.Find(o => o.activeSelf && o.name == name);
    public static GameObject FindWithTag(string tag) => Engine._objects.Find(o => o.activeSelf && o.tag == tag);
}

public class Component
{
    public GameObject gameObject { get; internal set; }

    public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class MonoBehaviour : Component
{
    bool _enabled = true;
    internal bool _awake;
    internal bool _started;

    public bool enabled
    {
        get => _enabled;
        set
        {
            if (_enabled != value && !Engine._loading)
                Engine.Say(gameObject.name + " " + GetType().Name + (value ? " on" : " off"));
            _enabled = value;
        }
    }

    public void StartCoroutine(IEnumerator routine) => Engine.Resume(routine);

    public void Invoke(string methodName, float time) => StartCoroutine(Later(methodName, time));

    IEnumerator Later(string methodName, float time)
    {
        yield return new WaitForSeconds(time);
        Call(methodName);
    }

    internal void Call(string methodName) => GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);
}

public class WaitForSeconds
{
    internal readonly long _ms;

    public WaitForSeconds(float seconds) => _ms = (long)Math.Round(seconds * 1000);
}

public class HideInInspector : Attribute
{
}

public struct Vector3
{
    public float x, y, z;

    public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);
}

public struct Quaternion
{
    public Vector3 eulerAngles;

    public static Quaternion Euler(Vector3 euler) => new Quaternion { eulerAngles = euler };
}

public class Transform : Component
{
    public Vector3 eulerAngles;
    public Vector3 localScale = new Vector3(1, 1, 1);

    public void Rotate(Vector3 by) => eulerAngles = new Vector3((eulerAngles.x + by.x) % 360, (eulerAngles.y + by.y) % 360, (eulerAngles.z + by.z) % 360);
}

public static class Screen
{
    /// <summary>
    /// Fixed at 1080, unlike Unity's real screen width.
    /// </summary>
    public static int width = 1080;
}

public static class Debug
{
    public static void Log(object message) => Console.Error.WriteLine(message);
}

public static class Application
{
    /// <summary>
    /// Opens nothing and only prints a line, unlike Unity.
    /// </summary>
    public static void OpenURL(string url) => Engine.Say("opened " + url);
}

public static class PlayerPrefs
{
    public const string FileName = "PlayerPrefs.txt";

    /// <summary>
    /// Holds only ints, as key=value lines in a text file in the working directory, unlike Unity's
    /// platform storage.
    /// </summary>
    static Dictionary<string, int> Read() => File.Exists(FileName) ? File.ReadAllLines(FileName).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1])) : new();

    public static int GetInt(string key, int defaultValue) => Read().TryGetValue(key, out int value) ? value : defaultValue;

    public static void SetInt(string key, int value)
    {
        var all = Read();
        all[key] = value;
        File.WriteAllLines(FileName, all.Select(p => p.Key + "=" + p.Value));
    }
}

public class AudioSource : Component
{
    public void Play() => Engine.Say(gameObject.name + " sound played");
}

public class Texture
{
}

public class Material
{
    public Texture mainTexture;
}

public class Renderer : Component
{
    public readonly Material material = new();
}

public class Camera : Component
{
    public static Camera main => GameObject.FindWithTag("MainCamera")?.GetComponent<Camera>();
}

public struct WebCamDevice
{
    public string name;
}

// The phone's two cameras.
public class WebCamTexture : Texture
{
    /// <summary>
    /// A fixed, settable list of two cameras, unlike Unity's read-only list of real devices.
    /// </summary>
    public static WebCamDevice[] devices = { new WebCamDevice { name = "BackCamera" }, new WebCamDevice { name = "FrontCamera" } };
    public string deviceName = devices[0].name;

    public bool isPlaying { get; private set; }

    public void Play() => Switch(true);
    public void Stop() => Switch(false);

    void Switch(bool on)
    {
        if (isPlaying != on)
            Engine.Say("camera " + deviceName + (on ? " started" : " stopped"));
        isPlaying = on;
    }
}
