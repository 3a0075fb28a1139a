// Stand-in for Unity's object model (UnityEngine): objects, components and the hierarchy, with only the members this project calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine;

public class Object
{
    public virtual string name { get; set; }
    internal bool destroyed;

    // Unity's null rules: a destroyed object counts as null.
    public static implicit operator bool(Object obj) => !ReferenceEquals(obj, null) && !obj.destroyed;
    public static bool operator ==(Object a, Object b) => a ? ReferenceEquals(a, b) : !b;
    public static bool operator !=(Object a, Object b) => !(a == b);

    public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
    {
        GameObject copy = Clone(original, null);
        copy.name = original.name + "(Clone)";
        copy.transform.position = position;
        PlayerLoop.Wake(copy);
        return copy;
    }

    static GameObject Clone(GameObject original, Transform parent)
    {
        GameObject copy = new GameObject(original.name) { layer = original.layer, activeSelf = original.activeSelf };
        copy.components.Clear();
        foreach (Component component in original.components)
        {
            // A shallow copy: references to the original's own objects still point at the
            // original, whereas Unity's Instantiate points them at the copies.
            Component clone = (Component)component.MemberwiseClone();
            clone.gameObject = copy;
            clone.awake = clone.live = clone.started = false;
            copy.components.Add(clone);
        }
        copy.transform.parentField = parent;
        copy.transform.children = new List<Transform>();
        parent?.children.Add(copy.transform);
        foreach (Transform child in original.transform)
        {
            Clone(child.gameObject, copy.transform);
        }
        return copy;
    }

    // Done at the end of the frame, as Unity does.
    public static void Destroy(Object obj) => PlayerLoop.destroyQueue.Add(obj);
    public static void Destroy(Object obj, float delay) => PlayerLoop.timedDestroys.Add((obj, Time.time + delay));

    /// <summary>
    /// Unlike Unity, which also accepts a component, passing anything but a GameObject throws an
    /// InvalidCastException here.
    /// </summary>
    public static void DontDestroyOnLoad(Object target) => ((GameObject)target).dontDestroyOnLoad = true;

    /// <summary>
    /// Only components are searched, so FindObjectsOfType&lt;GameObject&gt;() gives an empty array
    /// here, while Unity returns the active GameObjects.
    /// </summary>
    public static T[] FindObjectsOfType<T>() where T : Object =>
        PlayerLoop.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<T>().ToArray();

    public static T FindObjectOfType<T>() where T : Object => FindObjectsOfType<T>().FirstOrDefault();
}

public sealed class GameObject : Object
{
    internal List<Component> components = new List<Component>();
    internal bool dontDestroyOnLoad;
    public int layer;
    public bool activeSelf { get; internal set; } = true;

    public GameObject(string name)
    {
        this.name = name;
        components.Add(new Transform { gameObject = this });
        PlayerLoop.objects.Add(this);
    }

    public Transform transform => (Transform)components[0];
    public GameObject gameObject => this;
    public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

    public void SetActive(bool value)
    {
        if (value == activeSelf)
        {
            return;
        }
        if (!value)
        {
            PlayerLoop.Disable(this);
        }
        activeSelf = value;
        if (value)
        {
            PlayerLoop.Wake(this);
        }
    }

    public T AddComponent<T>() where T : Component, new()
    {
        T component = new T { gameObject = this };
        // Adding a Transform or RectTransform swaps in a new one with no parent or children, where
        // Unity keeps the object's place in the hierarchy.
        if (component is Transform)
        {
            components[0] = component;
        }
        else
        {
            components.Add(component);
        }
        PlayerLoop.Wake(component);
        return component;
    }

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    /// <summary>
    /// options is not passed on, so RequireReceiver cannot make a missing receiver an error here as
    /// it does in Unity.
    /// </summary>
    public void SendMessage(string methodName, object value, SendMessageOptions options) => PlayerLoop.SendAll(this, methodName, value);
}

public class Component : Object
{
    public GameObject gameObject { get; internal set; }
    // awake: Awake was sent; live: OnEnable was sent and OnDisable not since; started: Start was sent.
    internal bool awake, live, started;

    public override string name { get => gameObject.name; set => gameObject.name = value; }
    public Transform transform => gameObject.transform;
    public T GetComponent<T>() => gameObject.GetComponent<T>();

    public T GetComponentInParent<T>() => GetComponent<T>() != null || transform.parent == null ? GetComponent<T>() : transform.parent.GetComponentInParent<T>();

    public T GetComponentInChildren<T>() => transform.children.Where(child => child.gameObject.activeInHierarchy)
        .Select(child => child.GetComponentInChildren<T>()).Prepend(GetComponent<T>()).FirstOrDefault(found => found != null);
}

public class Behaviour : Component
{
    bool enabledField = true;

    public bool enabled
    {
        get => enabledField;
        set
        {
            enabledField = value;
            if (value)
            {
                PlayerLoop.Wake(this);
            }
            else
            {
                PlayerLoop.Disable(this);
            }
        }
    }
}

public class MonoBehaviour : Behaviour
{
    /// <summary>
    /// There is no check for an inactive object, where Unity refuses to start the coroutine.
    /// </summary>
    public Coroutine StartCoroutine(IEnumerator routine)
    {
        Coroutine coroutine = new Coroutine { owner = this, routine = routine };
        if (PlayerLoop.Advance(coroutine))
        {
            PlayerLoop.coroutines.Add(coroutine);
        }
        return coroutine;
    }
}

public class Coroutine
{
    internal MonoBehaviour owner;
    internal IEnumerator routine;
    internal float wait;
}

public class WaitForSeconds
{
    internal float seconds;

    public WaitForSeconds(float seconds)
    {
        this.seconds = seconds;
    }
}

// Time is never scaled here, so real time runs as game time.
public class WaitForSecondsRealtime : WaitForSeconds
{
    public WaitForSecondsRealtime(float seconds) : base(seconds)
    {
    }
}

public enum Space { World, Self }

public class Transform : Component, IEnumerable
{
    internal Transform parentField;
    internal List<Transform> children = new List<Transform>();
    public Vector3 localPosition;
    public Vector3 localScale = Vector3.one;

    public Transform parent
    {
        get => parentField;
        set
        {
            Vector3 world = position;
            parentField?.children.Remove(this);
            parentField = value;
            value?.children.Add(this);
            position = world;
        }
    }

    public Vector3 lossyScale => parent == null ? localScale : Vector3.Scale(parent.lossyScale, localScale);

    public Vector3 position
    {
        get => parent == null ? localPosition : parent.position + Vector3.Scale(parent.lossyScale, localPosition);
        set
        {
            Vector3 scale = parent == null ? Vector3.one : parent.lossyScale;
            Vector3 local = parent == null ? value : value - parent.position;
            localPosition = new Vector3(local.x / scale.x, local.y / scale.y, local.z / scale.z);
        }
    }

    // No rotation here, so both spaces move alike.
    public void Translate(float x, float y, float z, Space relativeTo = Space.Self) => position += new Vector3(x, y, z);

    public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();
}

public class RectTransform : Transform
{
    public Vector2 sizeDelta;
}
