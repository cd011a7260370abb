// Stand-in for the Unity engine, not Unity: only what the scripts and the example call, and a player loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public record struct Vector2(float x, float y)
{
    public static float Distance(Vector2 a, Vector2 b) => Vector3.Distance(new(a.x, a.y, 0), new(b.x, b.y, 0));
}

public record struct Vector3(float x, float y, float z)
{
    public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator *(Vector3 a, float d) => new(a.x * d, a.y * d, a.z * d);
    public static Vector3 operator -(Vector3 a, Vector3 b) => a + b * -1;
    public static float Distance(Vector3 a, Vector3 b) { Vector3 d = a - b; return MathF.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z); }
    public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
    {
        float distance = Distance(current, target);
        return distance <= maxDistanceDelta ? target : current + (target - current) * (maxDistanceDelta / distance);
    }
    public override string ToString() => $"({x:0.00}, {y:0.00}, {z:0.00})";
}

/// <summary>
/// Stores the three angles as given, unlike Unity, which builds a four-component unit rotation.
/// </summary>
public record struct Quaternion(float x, float y, float z) { public static Quaternion Euler(float x, float y, float z) => new(x, y, z); }

public static class Mathf { public static float Clamp(float value, float min, float max) => Math.Clamp(value, min, max); }
public static class Random { public static float Range(float min, float max) => min + (max - min) * System.Random.Shared.NextSingle(); }
public static class Debug { public static void Log(object message) => Console.WriteLine(message); }

public static class Time
{
    public static float timeScale = 1;
    public static float deltaTime;
    internal static float time;
}

public enum TouchPhase { Moved, Stationary, Ended }
public enum Space { World }
public record struct Touch(TouchPhase phase, Vector2 position);
public record WaitForSeconds(float seconds);

public static class Input
{
    internal static Touch[] touches;
    internal static bool mouseDown;
    public static int touchCount => touches.Length;
    public static Touch GetTouch(int index) => touches[index];
    /// <summary>
    /// True in every frame played with mouseDown, unlike Unity, which reports only the frame the
    /// button went down.
    /// </summary>
    public static bool GetMouseButtonDown(int button) => button == 0 && mouseDown;
}

public class GameObject
{
    internal static List<GameObject> scene = new();
    internal List<Component> components = new();
    public string name, tag;
    public Transform transform;

    public GameObject(string name)
    {
        this.name = name;
        transform = AddComponent<Transform>();
        scene.Add(this);
    }

    public static GameObject Find(string name) => scene.FirstOrDefault(g => g.name == name);
    /// <summary>
    /// Returns null for an undefined tag, unlike Unity, which throws.
    /// </summary>
    public static GameObject FindGameObjectWithTag(string tag) => scene.FirstOrDefault(g => g.tag == tag);
    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    public T AddComponent<T>() where T : Component, new()
    {
        components.Add(new T { gameObject = this });
        return (T)components[^1];
    }

    public void SendMessage(string methodName, object value)
    {
        foreach (var script in components.OfType<MonoBehaviour>())
            PlayerLoop.Call(script, methodName, value);
    }
}

public class Component
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public string name => gameObject.name;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class Transform : Component
{
    List<Transform> children = new();
    public Vector3 position;
    public Quaternion rotation;
    public void Translate(Vector3 translation, Space relativeTo) => position += translation;
    public Transform GetChild(int index) => children[index];
    /// <summary>
    /// Only appends to the parent's child list, unlike Unity, which also records the parent and
    /// detaches the transform from an old one.
    /// </summary>
    public void SetParent(Transform parent) => parent.children.Add(this);
}

public class Camera : Component { public float fieldOfView = 60; }
public class Collider : Component { }

public class MonoBehaviour : Component { public void StartCoroutine(IEnumerator routine) => PlayerLoop.Resume(routine); }

public static class PlayerLoop
{
    static List<(IEnumerator routine, float at, int frame)> waiting = new();
    static HashSet<(Collider, Collider)> touching = new();// colliders meet within 1 unit
    static HashSet<MonoBehaviour> started = new();
    static int frame;

    public static void Clear()
    {
        GameObject.scene.Clear();
        waiting.Clear();
        Time.timeScale = 1;
    }

    public static void Frame(float deltaTime, bool mouseDown, Touch[] touches)
    {
        frame++;
        Time.time += Time.deltaTime = deltaTime * Time.timeScale;
        (Input.touches, Input.mouseDown) = (touches, mouseDown);
        var scripts = All<MonoBehaviour>();
        foreach (var script in scripts.Where(started.Add))
            Call(script, "Start");
        foreach (var script in scripts)
            Call(script, "Update");
        foreach (var wait in waiting.Where(w => w.frame < frame && w.at <= Time.time).ToList())
        {
            waiting.Remove(wait);
            Resume(wait.routine);
        }
        var colliders = All<Collider>();
        // Unlike Unity, no Rigidbody or trigger setting is needed and shapes are ignored: two
        // colliders within 1 unit of each other's positions get OnTriggerEnter on the frame they
        // come that close.
        foreach (var a in colliders)
            foreach (var b in colliders)
                if (a == b || Vector3.Distance(a.transform.position, b.transform.position) > 1)
                    touching.Remove((a, b));
                else if (touching.Add((a, b)))
                    a.gameObject.SendMessage("OnTriggerEnter", b);
    }

    static List<T> All<T>() => GameObject.scene.SelectMany(g => g.components.OfType<T>()).ToList();

    internal static void Resume(IEnumerator routine) => Safely(() =>
    {
        if (routine.MoveNext())
            waiting.Add((routine, Time.time + (routine.Current is WaitForSeconds wait ? wait.seconds : 0), frame));
    });

    internal static void Call(MonoBehaviour script, string method, params object[] args) =>
        Safely(() => script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(script, args));

    static void Safely(Action action)
    {
        try { action(); }
        catch (Exception e)
        {
            e = e.InnerException ?? e;
            Debug.Log(e.GetType().Name + ": " + e.Message);
        }
    }
}
