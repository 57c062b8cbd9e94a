// A plain stand-in for Unity, a host these machines lack: only the members that the project calls.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Object
{
    public string name;

    /// <summary>
    /// Makes an empty object named with (Clone), copying no components, layer or tag, where Unity
    /// copies the whole original.
    /// </summary>
    public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) =>
        new GameObject(original.name + "(Clone)") { transform = { position = position, rotation = rotation } };

    /// <summary>
    /// Removes a GameObject at once and ignores components; Unity destroys either after the frame's
    /// Update.
    /// </summary>
    public static void Destroy(Object obj) => GameObject.scene.Remove(obj as GameObject);

    internal static void Call(object target, string method, params object[] args) =>
        target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(target, args);
}

public class GameObject : Object
{
    internal static List<GameObject> scene = new();
    internal List<Component> components = new();
    public int layer;
    public string tag;
    public Transform transform;

    public GameObject(string name)
    {
        this.name = name;
        transform = new Transform { gameObject = this };
        scene.Add(this);
    }

    public T AddComponent<T>() where T : Component, new()
    {
        T component = new T { gameObject = this };
        components.Add(component);
        Call(component, "Awake");
        return component;
    }

    public T GetComponentInParent<T>() where T : Component =>
        components.OfType<T>().FirstOrDefault() ?? transform.parent?.gameObject.GetComponentInParent<T>();

    public T GetComponentInChildren<T>() where T : Component =>
        components.OfType<T>().FirstOrDefault() ?? scene.Where(g => g.transform.parent == transform)
            .Select(g => g.GetComponentInChildren<T>()).FirstOrDefault(c => c != null);

    public void SendMessage(string methodName, object value)
    {
        // Silently skips components without the method; Unity logs an error when nothing receives
        // the message.
        foreach (Component component in components.ToList())
            Call(component, methodName, value);
    }

    public static GameObject Find(string name) => scene.FirstOrDefault(g => g.name == name);
}

public class Component : Object
{
    public GameObject gameObject;
    internal bool started;
    public Transform transform => gameObject.transform;
    public string tag => gameObject.tag;
}

public class Transform : Component
{
    /// <summary>
    /// Never follows the parent, unlike Unity, where a child moves with it.
    /// </summary>
    public Vector3 position;
    public Vector3 localScale = new Vector3(1, 1, 1);
    public Quaternion rotation = Quaternion.identity;
    public Transform parent;
}

public class MonoBehaviour : Component
{
    internal static List<(MonoBehaviour target, string method, float due)> invokes = new();

    public void Invoke(string methodName, float time) => invokes.Add((this, methodName, Time.time + time));
}

public class Collider2D : Component { }

public class DistanceJoint2D : Component
{
    public float distance;
}

public class AudioClip : Object { }

public class Material : Object { }

public class AudioSource : Component
{
    public void PlayOneShot(AudioClip clip, float volumeScale) => Debug.Log("PlayOneShot " + clip.name + " " + volumeScale);
}

public class Collision2D
{
    public Collider2D collider;
    public ContactPoint2D[] contacts;
}

public struct ContactPoint2D
{
    public Vector2 point;
}

public struct Vector2
{
    public float x, y;
}

public struct Vector3
{
    public float x, y, z;

    public Vector3(float x, float y, float z = 0) => (this.x, this.y, this.z) = (x, y, z);

    public static Vector3 forward => new Vector3(0, 0, 1);
    public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
    public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
    public static Vector3 operator /(Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);

    public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * Math.Clamp(t, 0f, 1f);

    public static float Distance(Vector3 a, Vector3 b)
    {
        Vector3 d = a - b;
        return MathF.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
    }
}

// Keeps view and up: no renderer reads a rotation.
public struct Quaternion
{
    public Vector3 view, up;

    public static Quaternion identity => new Quaternion { view = Vector3.forward, up = new Vector3(0, 1) };

    public void SetLookRotation(Vector3 view, Vector3 up) => (this.view, this.up) = (view, up);
}

public static class Time
{
    public static float deltaTime, time;

    // The stand-in's own call: plays a frame.
    public static void PlayFrame(float frameTime)
    {
        deltaTime = frameTime;
        time += frameTime;
        List<Component> scripts = GameObject.scene.SelectMany(g => g.components).ToList();
        foreach (Component script in scripts.Where(s => !s.started))
        {
            script.started = true;
            Object.Call(script, "Start");
        }
        foreach (Component script in scripts)
            Object.Call(script, "Update");
        foreach (var due in MonoBehaviour.invokes.Where(i => i.due <= time).ToList())
        {
            MonoBehaviour.invokes.Remove(due);
            Object.Call(due.target, due.method);
        }
    }
}

public static class Random
{
    static System.Random generator = new();

    public static int Range(int min, int max) => generator.Next(min, max);
}

public static class Debug
{
    public static void Log(object message) => Console.WriteLine(message);
}

public static class Application
{
    public static string loadedLevelName;

    public static void LoadLevel(string name)
    {
        // Loads no objects of the named scene, as Unity would; it only clears the scene and
        // pending invokes.
        loadedLevelName = name;
        GameObject.scene.Clear();
        MonoBehaviour.invokes.Clear();
    }
}

public static class LayerMask
{
    static string[] layers = File.ReadAllLines(AppContext.BaseDirectory + "ProjectSettings/TagManager.asset")
        .Where(l => l.StartsWith("  -")).Select(l => l[3..].Trim()).ToArray();

    public static string LayerToName(int layer) => layers.ElementAtOrDefault(layer);

    public static int NameToLayer(string layerName) => Array.IndexOf(layers, layerName);
}
