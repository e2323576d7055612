// Stands in for the Unity engine: objects, components, behaviours and coroutines.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine;

public class Object
{
    public virtual string name { get; set; }
}

public sealed class GameObject : Object
{
    internal readonly List<Component> m_Components = new List<Component>();
    private bool m_Active = true;

    public GameObject(string name)
    {
        this.name = name;
        transform = new Transform { gameObject = this };
        m_Components.Add(transform);
        Host.s_Objects.Add(this);
    }

    public Transform transform { get; private set; }
    public bool activeSelf => m_Active;
    public bool activeInHierarchy => m_Active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
    public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
    public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));
    public Component GetComponent(Type type) => m_Components.Find(type.IsInstanceOfType);

    public Component AddComponent(Type type)
    {
        foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
            if (GetComponent(required.m_Type) == null)
                AddComponent(required.m_Type);
        Component component = (Component)Activator.CreateInstance(type);
        component.gameObject = this;
        m_Components.Add(component);
        if (Host.loaded && activeInHierarchy)
            component.Wake();
        return component;
    }

    // Activating wakes the components of the loaded scene not yet awake; deactivating stops the coroutines below.
    public void SetActive(bool value)
    {
        // No OnEnable or OnDisable message is sent here, unlike Unity, which sends them as objects
        // activate or deactivate.
        m_Active = value;
        foreach (Component component in Tree(value))
        {
            if (!value)
                (component as MonoBehaviour)?.StopAllCoroutines();
            else if (Host.loaded && activeInHierarchy)
                component.Wake();
        }
    }

    private IEnumerable<Component> Tree(bool activeOnly)
    {
        foreach (Component component in m_Components.ToArray())
            yield return component;
        foreach (Transform child in transform.m_Children.ToArray())
            if (!activeOnly || child.gameObject.activeSelf)
                foreach (Component component in child.gameObject.Tree(activeOnly))
                    yield return component;
    }
}

public class Component : Object
{
    public GameObject gameObject { get; internal set; }
    public Transform transform => gameObject.transform;
    public override string name { get => gameObject.name; set => gameObject.name = value; }
    public T GetComponent<T>() => gameObject.GetComponent<T>();
    internal virtual void Wake() { }
}

public sealed class Transform : Component
{
    internal readonly List<Transform> m_Children = new List<Transform>();
    public Transform parent { get; private set; }
    /// <summary>
    /// Read back exactly as set and not combined with the parent's rotation; Unity returns world
    /// angles normalized to 0 to 360, so a set -90 reads as 270 there.
    /// </summary>
    public Vector3 eulerAngles { get; set; }
    public Vector3 localScale { get; set; } = new Vector3(1f, 1f, 1f);
    public Transform GetChild(int index) => m_Children[index];

    public Vector3 forward
    {
        get
        {
            double x = eulerAngles.x * Math.PI / 180, y = eulerAngles.y * Math.PI / 180;
            return new Vector3((float)(Math.Cos(x) * Math.Sin(y)), (float)-Math.Sin(x), (float)(Math.Cos(x) * Math.Cos(y)));
        }
    }

    public void SetParent(Transform newParent)
    {
        parent?.m_Children.Remove(this);
        parent = newParent;
        newParent?.m_Children.Add(this);
    }
}

public class Behaviour : Component
{
    public bool enabled { get; set; } = true;
    internal bool isActiveAndEnabled => enabled && gameObject.activeInHierarchy;
}

public class MonoBehaviour : Behaviour
{
    private const BindingFlags METHODS = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
    internal readonly List<Coroutine> m_Coroutines = new List<Coroutine>();
    private bool m_Awake;
    internal bool m_Started;

    public Coroutine StartCoroutine(IEnumerator routine)
    {
        Coroutine coroutine = new Coroutine { m_Routine = routine };
        m_Coroutines.Add(coroutine);
        coroutine.Resume();
        return coroutine;
    }

    public Coroutine StartCoroutine(string methodName, object value) =>
        StartCoroutine((IEnumerator)GetType().GetMethod(methodName, METHODS).Invoke(this, BindingFlags.DoNotWrapExceptions, null, new[] { value }, null));

    public void StopAllCoroutines()
    {
        m_Coroutines.ForEach(coroutine => coroutine.done = true);
        m_Coroutines.Clear();
    }

    internal override void Wake()
    {
        if (m_Awake)
            return;
        m_Awake = true;
        Send("Awake");
    }

    // Calls a message such as Start or Update, found by name as Unity does.
    internal void Send(string message) =>
        GetType().GetMethod(message, METHODS, Type.EmptyTypes)?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
}

public sealed class Coroutine
{
    internal IEnumerator m_Routine;
    private object m_Wait;
    private int m_Frame;
    internal bool done;

    /// <summary>
    /// Any other yielded value, WaitForEndOfFrame and null included, waits until a later frame's
    /// coroutine pass; Unity resumes WaitForEndOfFrame at the end of the same frame.
    /// </summary>
    internal bool Waiting => m_Wait is Coroutine inner ? !inner.done
        : m_Wait is WaitForSeconds seconds ? Time.time < seconds.m_Until : Time.frameCount == m_Frame;

    // Runs the routine to its next yield.
    internal void Resume()
    {
        // The routine may have stopped itself while it ran.
        bool running = m_Routine.MoveNext();
        done = done || !running;
        m_Wait = done ? null : m_Routine.Current;
        m_Frame = Time.frameCount;
    }
}

public sealed class WaitForSeconds
{
    internal readonly float m_Until;
    public WaitForSeconds(float seconds) { m_Until = Time.time + seconds; }
}

public sealed class WaitForEndOfFrame { }
