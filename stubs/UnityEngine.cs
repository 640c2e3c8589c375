// A plain stand-in for Unity: the members the scripts call, and a player loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
public class Object
{
    public string name;

    // Prefabs are engine assets: a copy is a blank object with one blank child
    public static GameObject Instantiate(GameObject original)
    {
        var copy = new GameObject(original.name);
        new GameObject("").transform.SetParent(copy.transform);
        return copy;
    }

    // Leaves its parent after that much game time
    public static void Destroy(GameObject obj, float seconds) => PlayerLoop.Later(seconds, () => obj.transform.SetParent(null));
}

public class Component : Object
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public T GetComponent<T>() where T : Component, new() => gameObject.GetComponent<T>();
}

public class MonoBehaviour : Component
{
    // Runs to the first yield; a WaitForSeconds resumes it that much later
    public void StartCoroutine(IEnumerator routine)
    {
        if (routine.MoveNext() && routine.Current is WaitForSeconds wait)
        {
            // Any other yielded value, including null, ends the routine in this stub, while Unity
            // resumes after a null on the next frame.
            PlayerLoop.Later(wait.seconds, () => StartCoroutine(routine));
        }
    }
}

public class GameObject : Object
{
    public string tag;
    public List<Component> components = new();
    public Transform transform => GetComponent<Transform>();

    public GameObject(string name)
    {
        this.name = name;
        PlayerLoop.objects.Add(this);
    }

    public T AddComponent<T>() where T : Component, new()
    {
        components.Add(new T { gameObject = this });
        return (T)components.Last();
    }

    // A missing component is added blank
    public T GetComponent<T>() where T : Component, new() => components.OfType<T>().FirstOrDefault() ?? AddComponent<T>();

    public static GameObject FindGameObjectWithTag(string tag) => PlayerLoop.objects.Find(o => o.tag == tag);
}

public class Transform : Component
{
    public Vector3 position, localScale;
    public Transform parent;
    public List<Transform> children => PlayerLoop.objects.Select(o => o.transform).Where(t => t.parent == this).ToList();
    public void SetParent(Transform newParent) => parent = newParent;
    /// <summary>
    /// Only direct children are searched and the name is matched whole, while Unity's Find also
    /// follows paths separated by "/".
    /// </summary>
    public Transform Find(string name) => children.Find(c => c.gameObject.name == name);
    public Transform GetChild(int index) => children[index];
}

public record struct Vector3(float x, float y, float z);

public record struct Vector2(float x, float y)
{
    public static Vector2 operator +(Vector2 a, Vector2 b) => new(a.x + b.x, a.y + b.y);
    public static Vector2 operator *(Vector2 a, float f) => new(a.x * f, a.y * f);
    public static implicit operator Vector3(Vector2 v) => new(v.x, v.y, 0);
    public static implicit operator Vector2(Vector3 v) => new(v.x, v.y);
}

public record struct Color(float r, float g, float b, float a);

public record WaitForSeconds(float seconds);

public class Sprite : Object { }

// Animation is the engine's: the values are dropped
public class Animator : Component
{
    public void SetFloat(string name, float value) { }
    public void SetBool(string name, bool value) { }
}

public static class Random
{
    public static float value => System.Random.Shared.NextSingle();
    public static int Range(int min, int max) => System.Random.Shared.Next(min, max);
    /// <summary>
    /// Unity returns a point anywhere inside the circle of radius 1, but this stub draws from a
    /// square of half-width 0.7, so points never reach the edge and are not spread evenly over the
    /// disc.
    /// </summary>
    public static Vector2 insideUnitCircle => new Vector2(value - 0.5f, value - 0.5f) * 1.4f;
}

public static class Resources
{
    /// <summary>
    /// Every path returns a new object in this stub, where Unity gives null for a missing asset.
    /// </summary>
    public static T Load<T>(string path) where T : GameObject => (T)new GameObject(path);
}

public static class Screen
{
    public static (int, int, bool) resolution;
    public static void SetResolution(int width, int height, bool fullscreen) => resolution = (width, height, fullscreen);
}

// Unity's player loop: Frame lets game time pass and runs a frame, Clear empties the scene
public static class PlayerLoop
{
    static float time;
    public static List<GameObject> objects = new();
    static HashSet<MonoBehaviour> started = new();
    static List<(float at, Action act)> waits = new();

    public static void Later(float seconds, Action act) => waits.Add((time + seconds, act));

    public static void Frame(float seconds)
    {
        time += seconds;
        var scripts = objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
        scripts.Where(started.Add).ToList().ForEach(script => Call(script, "Awake", "Start"));
        scripts.ForEach(script => Call(script, "Update"));
        var due = waits.FindAll(w => w.at <= time);
        waits.RemoveAll(due.Contains);
        due.ForEach(w => w.act());
    }

    public static void Clear() => (time, objects, started, waits) = (0, new(), new(), new());

    static void Call(MonoBehaviour script, params string[] methods) => Array.ForEach(methods, method =>
        script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke(script, null));
}
}

namespace UnityEngine.UI
{
public class Image : Component
{
    public Sprite sprite;
    public Color color;
}

public class Text : Component
{
    public string text;
}
}
