// A plain stand-in for the Unity engine, which is not rebuilt here: only the members that the
// scripts call, each doing its plain work, and the engine's frame loop (Engine). Nothing is drawn:
// what a player would see or hear is printed, one line each, after the time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Object
{
    public string name;

    /// <summary>
    /// Only flags a game object and logs it, leaving it in Engine.objects, and ignores components,
    /// whereas Unity removes either after the frame's updates.
    /// </summary>
    public static void Destroy(Object obj)
    {
        if (obj is GameObject gameObject && !gameObject.destroyed)
        {
            gameObject.destroyed = true;
            gameObject.Log("destroyed");
        }
    }
}

public class GameObject : Object
{
    internal bool destroyed;
    internal List<Component> components = new();
    public bool activeSelf { get; private set; } = true;
    /// <summary>
    /// Any string is accepted here, while Unity throws when a tag is not defined in the project.
    /// </summary>
    public string tag = "Untagged";
    public Transform transform = new();

    public GameObject(string name)
    {
        this.name = name;
        Engine.objects.Add(this);
    }

    internal bool live => activeSelf && !destroyed;

    public void SetActive(bool value)
    {
        if (activeSelf != value) Log(value ? "shown" : "hidden");
        activeSelf = value;
    }

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    /// <summary>
    /// Calls no Awake; Unity calls Awake right away when the object is active.
    /// </summary>
    public T AddComponent<T>() where T : Component, new()
    {
        T component = new T { gameObject = this };
        components.Add(component);
        return component;
    }

    internal void Log(string what) => Console.WriteLine($"{Time.time:0.00} {name}: {what}");
}

public class Component : Object
{
    public GameObject gameObject { get; internal set; }
    public Transform transform => gameObject.transform;
    public string tag => gameObject.tag;

    public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class Behaviour : Component
{
    public bool enabled = true;
}

public class MonoBehaviour : Behaviour
{
    internal bool started;

    public void StartCoroutine(IEnumerator routine) => Engine.Resume(this, routine);
}

// The engine's frame loop, which the host steps.
public static class Engine
{
    internal static List<GameObject> objects = new();
    static List<(MonoBehaviour owner, IEnumerator routine, float at)> waiting = new();
    public static bool quit;

    // Runs a coroutine to its next yield, then keeps it until its wait is over.
    internal static void Resume(MonoBehaviour owner, IEnumerator routine)
    {
        if (routine.MoveNext())
            waiting.Add((owner, routine, Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
    }

    public static void Step(float deltaTime)
    {
        Time.deltaTime = deltaTime;
        Time.time += deltaTime;
        foreach (GameObject gameObject in objects.ToList())
            foreach (MonoBehaviour script in gameObject.components.OfType<MonoBehaviour>().ToList())
                if (gameObject.live && script.enabled)
                {
                    if (!script.started)
                    {
                        script.started = true;
                        Call(script, "Start");
                    }
                    Call(script, "Update");
                }
        foreach (var wait in waiting.ToList())
        {
            if (!wait.owner.gameObject.live) waiting.Remove(wait);
            else if (Time.time >= wait.at)
            {
                waiting.Remove(wait);
                Resume(wait.owner, wait.routine);
            }
        }
        Input.keysDown.Clear();
        Input.axes.Clear();
    }

    static void Call(MonoBehaviour script, string method) =>
        script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(script, null);

    // A new empty scene.
    public static void Reset()
    {
        objects.Clear();
        waiting.Clear();
        Time.time = 0;
        quit = false;
    }
}

public class Transform
{
    /// <summary>
    /// Angles are stored as set, with no wrapping, while Unity's eulerAngles read back within 0 to
    /// 360.
    /// </summary>
    public Vector3 position, eulerAngles;

    public Vector3 localEulerAngles { get => eulerAngles; set => eulerAngles = value; }

    public Vector3 forward
    {
        get
        {
            float x = eulerAngles.x * MathF.PI / 180, y = eulerAngles.y * MathF.PI / 180;
            return new Vector3(MathF.Cos(x) * MathF.Sin(y), -MathF.Sin(x), MathF.Cos(x) * MathF.Cos(y));
        }
    }
}

public struct Vector3
{
    public float x, y, z;

    public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);

    public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator *(Vector3 a, float d) => new(a.x * d, a.y * d, a.z * d);
}

public struct Bounds
{
    public Vector3 min, max;
}

public class Collider : Component
{
    public Bounds bounds;
}

public struct RaycastHit
{
    public Collider collider;
}

public static class Physics
{
    // The nearest collider box of a live object that the ray meets within maxDistance.
    public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
    {
        hitInfo = default;
        float nearest = maxDistance;
        foreach (GameObject gameObject in Engine.objects.Where(o => o.live))
            foreach (Collider collider in gameObject.components.OfType<Collider>())
            {
                // near starts at 0, so a ray starting inside a box hits it; Unity's Raycast skips
                // colliders that contain its origin.
                float near = 0, far = nearest;
                Bounds box = collider.bounds;
                if (Slab(origin.x, direction.x, box.min.x, box.max.x, ref near, ref far)
                    && Slab(origin.y, direction.y, box.min.y, box.max.y, ref near, ref far)
                    && Slab(origin.z, direction.z, box.min.z, box.max.z, ref near, ref far))
                {
                    nearest = near;
                    hitInfo.collider = collider;
                }
            }
        return hitInfo.collider != null;
    }

    // Narrows [near, far] to where the ray lies between low and high on one axis.
    static bool Slab(float origin, float direction, float low, float high, ref float near, ref float far)
    {
        if (direction == 0) return origin >= low && origin <= high;
        float t1 = (low - origin) / direction, t2 = (high - origin) / direction;
        near = Math.Max(near, Math.Min(t1, t2));
        far = Math.Min(far, Math.Max(t1, t2));
        return near <= far;
    }
}

public static class Debug
{
    // Draws nothing: there is no renderer.
    public static void DrawRay(Vector3 start, Vector3 dir) { }
}

public class Animation : Component
{
    public float length = 1;
    string clip;
    float playedAt;

    public void Play(string animation = "")
    {
        clip = animation;
        playedAt = Time.time;
        gameObject.Log(("plays " + animation).Trim());
    }

    public bool IsPlaying(string name) => clip == name && Time.time < playedAt + length;
}

public class AudioSource : Component
{
    public float pitch = 1;

    public void Play() => gameObject.Log("sound plays");

    public void Stop() => gameObject.Log("sound stops");
}

public class Light : Component
{
    public float range = 10;
}

public enum KeyCode { Space, Escape }

public static class Input
{
    // This frame's keys and axes, fed by the host.
    public static HashSet<KeyCode> keysDown = new();
    public static Dictionary<string, float> axes = new();

    public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
    public static float GetAxis(string axisName) => axes.GetValueOrDefault(axisName);
}

public enum CursorLockMode { None, Locked }

public static class Cursor
{
    public static CursorLockMode lockState;
    public static bool visible = true;
}

public static class Time
{
    public static float deltaTime, time;
}

public static class Mathf
{
    public static float Clamp(float value, float min, float max) => value < min ? min : value > max ? max : value;
}

public static class Random
{
    static System.Random random = new();

    /// <summary>
    /// NextDouble is below 1, so maxInclusive itself is never returned, unlike Unity's float Range.
    /// </summary>
    public static float Range(float minInclusive, float maxInclusive) =>
        minInclusive + (float)random.NextDouble() * (maxInclusive - minInclusive);
}

public static class Application
{
    public static void Quit()
    {
        Console.WriteLine($"{Time.time:0.00} application quits");
        Engine.quit = true;
    }
}

public class WaitForSeconds
{
    public float seconds;

    public WaitForSeconds(float seconds) => this.seconds = seconds;
}
