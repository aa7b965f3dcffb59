// A stand-in for the Unity engine, written from the scripts' calls; not Unity's code.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public static class Engine
{
    public static List<GameObject> objects = new List<GameObject>();
    public static int frame;
    internal static List<(Object, int)> doomed = new List<(Object, int)>();

    // A frame of 0.02 s.
    public static void Frame()
    {
        List<MonoBehaviour> all = objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
        foreach (MonoBehaviour b in all.Where(b => !b.started))
        {
            b.started = true;
            b.Call("Start");
        }
        all.ForEach(b => b.Call("Update"));
        foreach (var (o, _) in doomed.Where(d => d.Item2 <= frame))
        {
            objects.Remove(o as GameObject);
            (o as Component)?.gameObject.components.Remove((Component)o);
        }
        doomed.RemoveAll(d => d.Item2 <= frame);
        frame++;
        Input.keysDown.Clear();
        Input.buttonsDown.Clear();
    }
}

public class Object
{
    public string name;

    public static void Destroy(Object obj, float t = 0f)
    {
        Engine.doomed.Add((obj, Engine.frame + (int)Math.Ceiling(t * 50)));
    }

    /// <summary>
    /// The rotation is ignored here, and the clone gets a fresh Transform with only the position
    /// set, whereas Unity applies the rotation and copies the original's Transform.
    /// </summary>
    public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
    {
        GameObject clone = new GameObject(original.name + "(Clone)");
        foreach (Component c in original.components.Where(c => c is not Transform))
        {
            Component copy = (Component)c.MemberwiseClone();
            copy.gameObject = clone;
            clone.components.Add(copy);
        }
        clone.transform.position = position;
        return clone;
    }
}

public class GameObject : Object
{
    public List<Component> components = new List<Component>();
    public Transform transform;

    public GameObject(string name)
    {
        this.name = name;
        transform = AddComponent<Transform>();
        Engine.objects.Add(this);
    }

    public static GameObject Find(string name) => Engine.objects.Find(o => o.name == name);

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

    public Component AddComponent(Type type)
    {
        Component c = (Component)Activator.CreateInstance(type);
        c.gameObject = this;
        components.Add(c);
        return c;
    }

    public void SendMessage(string methodName, object value = null)
    {
        components.OfType<MonoBehaviour>().ToList().ForEach(b => b.Call(methodName, value));
    }
}

public class Component : Object
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
    public override string ToString() => GetType().Name;
}

public class MonoBehaviour : Component
{
    internal bool started;

    internal void Call(string method, object value = null)
    {
        MethodInfo m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        m?.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { value });
    }
}

public class Transform : Component
{
    public Vector3 position;
    public float turn;
    /// <summary>
    /// Only the z angle is kept, as one number taken modulo 360, whereas Unity's Rotate turns about
    /// all three axes.
    /// </summary>
    public void Rotate(Vector3 eulers) => turn = (turn + eulers.z) % 360;
    public override string ToString() => $"at {position} turn {turn:0.##}";
}

public class SpriteRenderer : Component
{
    public Sprite sprite;
    public Color color = new Color(1f, 1f, 1f, 1f);
    public override string ToString() => $"sprite {sprite?.name} alpha {color.a}";
}

public class AudioSource : Component
{
    public AudioClip clip;
    public bool mute, loop;
    public float volume = 1f, pitch = 1f;
    bool playing;
    int end;

    public bool isPlaying => playing && (loop || Engine.frame < end);

    public void Play()
    {
        playing = true;
        end = Engine.frame + (int)Math.Ceiling(clip.length * 50);
    }

    public void Stop() => playing = false;

    public override string ToString() => $"clip {clip?.name} {(isPlaying ? "playing" : "stopped")}{(mute ? " muted" : "")}{(loop ? " loop" : "")} volume {volume}";
}

public class Animator : Component
{
    public string trigger;
    public float speed = 1f;
    public void SetTrigger(string name) => trigger = name;
    public override string ToString() => $"trigger {trigger} speed {speed}";
}

public class Camera : Component
{
    public static Camera main => Engine.objects.Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null);

    /// <summary>
    /// This assumes a 1920 by 1080 screen at 60 pixels per unit and ignores the camera, whereas
    /// Unity uses the camera's position and projection.
    /// </summary>
    public Vector3 ScreenToWorldPoint(Vector3 p) => new Vector3((p.x - 960) / 60, (p.y - 540) / 60, 0);
}

public class PolygonCollider2D : Component { }
public class Sprite : Object { }

public class AudioClip : Object
{
    public float length;
}

public class ScriptableObject : Object
{
    public static T CreateInstance<T>() where T : ScriptableObject, new() => new T();
}

public class CreateAssetMenuAttribute : Attribute { }
public class HideInInspectorAttribute : Attribute { }

public struct Vector2
{
    public float x, y;
    public Vector2(float x, float y) { this.x = x; this.y = y; }
    public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
    public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
    public static float Distance(Vector2 a, Vector2 b) => float.Hypot(a.x - b.x, a.y - b.y);
}

public struct Vector3
{
    public float x, y, z;
    public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
    public static Vector3 forward => new Vector3(0, 0, 1);
    public static Vector3 operator *(Vector3 v, float d) => new Vector3(v.x * d, v.y * d, v.z * d);
    public override string ToString() => $"({x:0.##}, {y:0.##})";
}

public struct Quaternion
{
    public static Quaternion identity;
}

public struct Color
{
    public float a;
    /// <summary>
    /// Red, green and blue are dropped and only alpha is kept, unlike Unity's Color, which stores
    /// all four.
    /// </summary>
    public Color(float r, float g, float b, float a) { this.a = a; }
}

public enum KeyCode { Space, R }

public static class Input
{
    public static Vector3 mousePosition;
    public static HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
    public static HashSet<int> buttonsDown = new HashSet<int>();
    public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
    public static bool GetMouseButtonDown(int button) => buttonsDown.Contains(button);
}

public static class Mathf
{
    public static float Clamp(float value, float min, float max) => Math.Clamp(value, min, max);
}

public static class Random
{
    public static int Range(int min, int max) => System.Random.Shared.Next(min, max);
}

public static class Debug
{
    public static void Log(object message) => Console.WriteLine(message);
}

public static class Application
{
    public static bool isPlaying = true;
    /// <summary>
    /// In Unity, isPlaying is read-only and Quit does not change it. Here Quit sets the field to
    /// false, which stops Program.Main's loop.
    /// </summary>
    public static void Quit() => isPlaying = false;
}
