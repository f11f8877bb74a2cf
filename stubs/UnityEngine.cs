// A stand-in for the Unity engine; a GameObject is its own transform.
using System.Collections;
using System.Reflection;
namespace UnityEngine;

public record struct Vector3(float x, float y, float z)
{
    public static Vector3 right => new(1, 0, 0);
    public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator *(Vector3 a, float k) => new(a.x * k, a.y * k, a.z * k);
    /// <summary>
    /// Unlike Unity, which clamps t to the range 0 to 1, this stub extrapolates when t is outside
    /// it; Color.Lerp below does the same.
    /// </summary>
    public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b + a * -1) * t;
}

public record struct Color(float r, float g, float b)
{
    public static Color Lerp(Color a, Color b, float t) => new(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t);
}

public class Material : Dictionary<string, Color>
{
    public void SetColor(string name, Color value) => this[name] = value;
    public Color GetColor(string name) => this[name];
}

/// <summary>
/// Time.time is a writable field here, unlike Unity's read-only property, so Program can reset the
/// clock.
/// </summary>
public static class Time { public static float time, deltaTime = 0.02f; }

public static class Random { public static int Range(int min, int max) => System.Random.Shared.Next(min, max); }

public class WaitForSeconds(float seconds) { public float resumeAt = Time.time + seconds; }

public class Object
{
    public static GameObject Instantiate(GameObject original, GameObject parent) => original.Copy(parent);
    /// <summary>
    /// Destroy only detaches the object from its parent in this stub, whereas Unity destroys the
    /// object at the end of the frame.
    /// </summary>
    public static void Destroy(GameObject obj) => obj.SetParent(null);
}

public class GameObject : Object
{
    public string tag;
    public bool activeSelf = true;
    public Vector3 position;
    public GameObject parent;
    List<GameObject> children = new();
    List<Component> components = new();
    public GameObject gameObject => this;
    public GameObject transform => this;
    public ref Vector3 localPosition => ref position;
    public int childCount => children.Count;
    public GameObject GetChild(int index) => children[index];
    public int GetSiblingIndex() => parent.children.IndexOf(this);
    public void SetActive(bool value) => activeSelf = value;
    public void Translate(Vector3 move) => position += move;

    public void SetParent(GameObject newParent)
    {
        parent?.children.Remove(this);
        (parent = newParent)?.children.Add(this);
    }

    public T AddComponent<T>() where T : Component, new()
    {
        components.Add(new T { gameObject = this });
        return (T)components[^1];
    }

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    public void SendMessage(string name, object value) => components.ForEach(c => c.Call(name, value));

    internal GameObject Copy(GameObject newParent)
    {
        var copy = (GameObject)MemberwiseClone();
        copy.children = new();
        copy.components = components.Select(c => c.Copy(copy)).ToList();
        children.ForEach(c => c.Copy(copy));
        copy.SetParent(newParent);
        return copy;
    }

    /// <summary>
    /// Inactive objects and their children are still stepped here, whereas Unity does not update
    /// inactive GameObjects.
    /// </summary>
    internal IEnumerable<MonoBehaviour> Behaviours() => components.OfType<MonoBehaviour>().Concat(children.SelectMany(c => c.Behaviours()));
}

public class Component : Object
{
    public GameObject gameObject;
    public GameObject transform => gameObject;
    public string tag => gameObject.tag;

    internal Component Copy(GameObject owner) { var copy = (Component)MemberwiseClone(); copy.gameObject = owner; return copy; }

    internal void Call(string name, params object[] args) => GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, args);
}

public class Collider : Component { }

public class MonoBehaviour : Component
{
    bool started;
    IEnumerator[] coroutines = [];

    public void StartCoroutine(IEnumerator routine)
    {
        routine.MoveNext();
        coroutines = [.. coroutines, routine];
    }

    public void InvokeRepeating(string name, float delay, float rate) => StartCoroutine(Repeat(name, delay, rate));

    IEnumerator Repeat(string name, float delay, float rate)
    {
        for (; ; delay = rate)
        {
            yield return new WaitForSeconds(delay);
            Call(name);
        }
    }

    internal void Step()
    {
        if (!started) { started = true; Call("Start"); }
        Call("Update");
        foreach (var routine in coroutines)
            if (!((routine.Current as WaitForSeconds)?.resumeAt > Time.time)) routine.MoveNext();
    }
}

public static class Engine
{
    public static void Run(float seconds, params GameObject[] scene)
    {
        for (int frame = 0; frame < seconds / Time.deltaTime; frame++)
        {
            Time.time += Time.deltaTime;
            foreach (var behaviour in scene.SelectMany(g => g.Behaviours()).ToList()) behaviour.Step();
        }
    }
}
