// Stand-in for the Unity engine: only what src/ and the example call; no physics, no rendering.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public enum KeyCode { LeftArrow, RightArrow, Space }

public record struct Vector2(float x, float y);

public record struct Vector3(float x, float y, float z);

public record struct Quaternion
{
    public static Quaternion identity => new();
}

public class Component
{
    public GameObject gameObject { get; internal set; }
    public Transform transform => gameObject.transform;
    public bool CompareTag(string tag) => gameObject.tag == tag;
}

public class Transform : Component
{
    public Vector3 position;
    public Quaternion rotation;
}

public class Rigidbody2D : Component
{
    public Vector2 velocity;
}

public class SpriteRenderer : Component
{
    public bool flipX;
}

// The object that a contact ran into.
public class Collision2D : Component
{
}

public class GameObject
{
    public string name, tag;
    public bool activeSelf = true;
    internal float destroyAt = float.MaxValue;
    public Transform transform;
    internal readonly List<Component> componentes = new();

    public GameObject(string name)
    {
        this.name = name;
        transform = AddComponent<Transform>();
        Engine.objects.Add(this);
    }

    public T AddComponent<T>() where T : Component, new()
    {
        var c = new T { gameObject = this };
        componentes.Add(c);
        return c;
    }

    public T GetComponent<T>() => componentes.OfType<T>().FirstOrDefault();
    public void SetActive(bool value) => activeSelf = value;
    public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.activeSelf && o.name == name);
    public static GameObject FindGameObjectWithTag(string tag) => Engine.objects.FirstOrDefault(o => o.activeSelf && o.tag == tag);
}

public class MonoBehaviour : Component
{
    internal bool started;

    /// <summary>
    /// Unity clones every component and the original's active state. This stub's copy takes only
    /// name, tag and position, ignores rotation and is always active.
    /// </summary>
    public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
    {
        var copia = new GameObject(original.name) { tag = original.tag };
        copia.transform.position = position;
        return copia;
    }

    public static void Destroy(GameObject obj, float t = 0) => obj.destroyAt = Engine.time + t;
}

public static class Random
{
    /// <summary>
    /// Here max is never returned, while Unity's float Range can return it.
    /// </summary>
    public static float Range(float min, float max) => min + (float)System.Random.Shared.NextDouble() * (max - min);
}

public static class Time
{
    /// <summary>
    /// Fixed at 0.02 seconds per frame in this stub, while Unity's value varies from frame to
    /// frame.
    /// </summary>
    public static float deltaTime => 0.02f;
}

public static class Debug
{
    public static void Log(object message) => Console.WriteLine(message);
}

public static class Input
{
    public static bool GetKeyDown(KeyCode key) => Engine.pressed.Contains(key);
}

public static class Application
{
    public static void Quit() => Engine.quit = true;
}

// The engine's loop: scenes in build order, the loaded scene's objects, one frame at a time.
public static class Engine
{
    public static (string name, Action make)[] scenes;
    internal static int scene;
    public static readonly List<GameObject> objects = new();
    public static readonly HashSet<KeyCode> pressed = new();
    internal static float time;
    public static bool quit;

    public static void Load(int index)
    {
        objects.Clear();
        scene = index;
        scenes[index].make();
    }

    public static void Frame()
    {
        var activos = objects.Where(o => o.activeSelf).SelectMany(Behaviours).ToList();
        foreach (var b in activos.Where(b => !b.started))
        {
            b.started = true;
            Call(b, "Start");
        }
        activos.ForEach(b => Call(b, "Update"));
        pressed.Clear();
        time += Time.deltaTime;
        objects.RemoveAll(o => o.destroyAt <= time);
    }

    // Sends OnCollisionEnter2D to each behaviour of quien, as when it runs into otro.
    public static void Collide(GameObject quien, GameObject otro) =>
        Behaviours(quien).ToList().ForEach(b => Call(b, "OnCollisionEnter2D", new Collision2D { gameObject = otro }));

    static IEnumerable<MonoBehaviour> Behaviours(GameObject o) => o.componentes.OfType<MonoBehaviour>();

    static void Call(MonoBehaviour b, string metodo, params object[] args) =>
        b.GetType().GetMethod(metodo, BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke(b, args);
}
