// A plain stand-in for the Unity engine, the host: only the members called.
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine;

public class GameObject
{
    public string tag;
    public int layer;
    public Scene scene = SceneManager.GetActiveScene();
    public Transform transform = new();
    public List<Component> components = new();

    public T AddComponent<T>() where T : Component, new()
    {
        var component = new T { gameObject = this };
        components.Add(component);
        return component;
    }

    // Calls the named method, private too, on each component.
    public void SendMessage(string methodName, object value = null)
    {
        foreach (var component in components)
        {
            var method = component.GetType().GetMethod(methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
            method?.Invoke(component, method.GetParameters().Length == 0 ? null : new[] { value });
        }
    }
}

public class Component
{
    public GameObject gameObject;
    public string tag => gameObject.tag;
    public Transform transform => gameObject.transform;
    public T GetComponent<T>() => gameObject.components.OfType<T>().FirstOrDefault();
}

public class MonoBehaviour : Component { }
public class Collider2D : Component { }
public class Transform { public Vector3 localScale = new(1, 1, 1); }

public class Rigidbody2D : Component
{
    public Vector2 velocity, position;
    // Force / mass (1) x the frame time.
    public void AddForce(Vector2 force) => velocity = new(velocity.x + force.x * Time.deltaTime, velocity.y + force.y * Time.deltaTime);
}

public class Animator : Component
{
    Dictionary<string, bool> bools = new();
    public void SetBool(string name, bool value) => bools[name] = value;
    public bool GetBool(string name) => bools.GetValueOrDefault(name);
}

public enum KeyCode { A, D, LeftArrow, RightArrow, Space }

public static class Input
{
    public static HashSet<KeyCode> keys = new();
    public static bool GetKey(KeyCode key) => keys.Contains(key);
    /// <summary>
    /// This is true on every frame the key is held, unlike Unity, where GetKeyDown is true only on
    /// the frame the key goes down.
    /// </summary>
    public static bool GetKeyDown(string name) => keys.Contains(Enum.Parse<KeyCode>(name, true));
}

public record struct Vector2(float x, float y)
{
    public static Vector2 up => new(0, 1);
    public static Vector2 zero => new(0, 0);
    public static Vector2 operator *(Vector2 a, float d) => new(a.x * d, a.y * d);
}

public record struct Vector3(float x, float y, float z);

public static class Debug { public static void Log(object message) => Console.WriteLine(message); }
/// <summary>
/// Fixed at 0.1 here, while Unity measures the last frame's time.
/// </summary>
public static class Time { public const float deltaTime = 0.1f; }

public static class LayerMask
{
    static string[] names = { "Default", "player", "Hide" };
    public static int NameToLayer(string layerName) => Array.IndexOf(names, layerName);
}
