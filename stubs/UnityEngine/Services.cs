// Stand-in for Unity's engine services (UnityEngine): time, input, screen, physics, rendering, sound and storage,
// with only the members this project calls. Nothing is drawn or heard: sounds and reports are printed.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine;

[AttributeUsage(AttributeTargets.Field)]
public class SerializeField : Attribute
{
}

public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

public enum ScreenOrientation { Portrait, LandscapeLeft }

public enum TouchPhase { Began, Moved, Stationary, Ended }

public static class Debug
{
    public static void Log(object message) => Console.WriteLine(message);
    public static void LogError(object message) => Console.WriteLine("Error: " + message);
}

public static class Time
{
    public static float deltaTime, time;
}

public struct Touch
{
    public Vector2 position;
    public TouchPhase phase;
}

// The host sets the touches of each frame.
public static class Input
{
    public static Touch[] touches = new Touch[0];
    public static int touchCount => touches.Length;
    public static Touch GetTouch(int index) => touches[index];
}

public static class Screen
{
    public static int width = 1920, height = 1080;

    public static ScreenOrientation orientation
    {
        set
        {
            int longSide = Math.Max(width, height), shortSide = Math.Min(width, height);
            width = value == ScreenOrientation.Portrait ? shortSide : longSide;
            height = value == ScreenOrientation.Portrait ? longSide : shortSide;
        }
    }
}

public static class SystemInfo
{
    public static int systemMemorySize = 4096;
}

public static class PlayerPrefs
{
    /// <summary>
    /// Values live only in memory for the run, where Unity writes them to storage that lasts
    /// between runs.
    /// </summary>
    static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

    public static int GetInt(string key) => ints.TryGetValue(key, out int value) ? value : 0;
    public static void SetInt(string key, int value) => ints[key] = value;
    public static void DeleteAll() => ints.Clear();
}

public static class Social
{
    // The service is not rebuilt: the report is printed and answered as not sent.
    public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
    {
        Debug.Log($"Achievement {achievementID}: {progress:F0}%");
        callback?.Invoke(false);
    }
}

// An orthographic camera whose view is the screen, one world unit a pixel.
public class Camera : Behaviour
{
    /// <summary>
    /// Gives the first camera found, whereas Unity gives the first enabled camera tagged
    /// MainCamera.
    /// </summary>
    public static Camera main => Object.FindObjectOfType<Camera>();

    public Vector3 ScreenToWorldPoint(Vector3 position) =>
        transform.position + new Vector3(position.x - Screen.width / 2f, position.y - Screen.height / 2f, position.z);
}

public struct LayerMask
{
    // The layers as the project's settings name them.
    static readonly string[] names = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "", "KinderWalls" };

    public static int NameToLayer(string layerName) => Array.IndexOf(names, layerName);
}

public static class Physics2D
{
    internal static bool Overlaps(Bounds a, Bounds b) =>
        a.min.x <= b.max.x && a.max.x >= b.min.x && a.min.y <= b.max.y && a.max.y >= b.min.y;

    /// <summary>
    /// Unity's default mask skips the Ignore Raycast layer; the ~0 here includes every layer.
    /// </summary>
    public static Collider2D OverlapPoint(Vector2 point) => OverlapBox(point, Vector2.zero, 0, ~0);

    /// <summary>
    /// angle is ignored, so the box is never rotated, unlike in Unity.
    /// </summary>
    public static Collider2D OverlapBox(Vector2 point, Vector2 size, float angle, int layerMask) =>
        Object.FindObjectsOfType<Collider2D>().FirstOrDefault(c => c.enabled && (layerMask & 1 << c.gameObject.layer) != 0 && Overlaps(c.bounds, new Bounds(point, size)));
}

public abstract class Collider2D : Behaviour
{
    public abstract Bounds bounds { get; }
}

public class BoxCollider2D : Collider2D
{
    public Vector2 size, offset;

    public override Bounds bounds
    {
        get
        {
            Vector3 scale = transform.lossyScale;
            return new Bounds(transform.position + Vector3.Scale(scale, offset), new Vector3(Math.Abs(scale.x * size.x), Math.Abs(scale.y * size.y)));
        }
    }
}

public class Sprite : Object
{
}

public class SpriteRenderer : Component
{
    public Sprite sprite;
    /// <summary>
    /// Always of zero size here, whereas Unity's bounds cover the drawn sprite.
    /// </summary>
    public Bounds bounds => new Bounds(transform.position, new Vector3());
}

public class Material : Object
{
    readonly Dictionary<string, float> floats = new Dictionary<string, float>();
    public Vector2 mainTextureOffset;

    public void SetFloat(string propertyName, float value) => floats[propertyName] = value;
    public float GetFloat(string propertyName) => floats.TryGetValue(propertyName, out float value) ? value : 0;
}

public class Texture : Object
{
}

public class RenderTexture : Texture
{
    public RenderTexture(int width, int height, int depth)
    {
    }
}

// Particles are counted, not drawn: they live `lifetime` seconds once emission stops.
public class ParticleSystem : MonoBehaviour
{
    public float lifetime = 1;
    public int particleCount;
    public bool isPaused { get; private set; }
    bool emitting;
    float sinceStop;

    public void Play()
    {
        isPaused = false;
        emitting = true;
    }

    public void Pause() => isPaused = true;
    public void Stop() => emitting = false;

    void OnEnable() => Play();

    void Update()
    {
        if (!isPaused)
        {
            sinceStop = emitting ? 0 : sinceStop + Time.deltaTime;
            particleCount = sinceStop < lifetime ? 10 : 0;
        }
    }
}

public class AudioClip : Object
{
    /// <summary>
    /// Fixed at one second unless set, whereas Unity takes the length from the audio data.
    /// </summary>
    public float length = 1;
}

public class AudioSource : Behaviour
{
    public AudioClip clip;
    public float volume = 1, pitch = 1;

    public void Play() => Debug.Log($"Sound: {clip.name} (pitch {pitch:F2})");
}
