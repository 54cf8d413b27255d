// A stand-in for the Unity engine, which these machines lack: only the members that src/ and the
// start call, doing what Unity does with them (awake on activation, start and update per frame,
// copies of objects, scene loads on the next frame, PlayerPrefs kept in a file).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine;

public class SerializeField : Attribute { }

public class CreateAssetMenuAttribute : Attribute { }

public class Object
{
    public string name;

    /// <summary>
    /// The copy keeps the original's name; Unity's Instantiate appends "(Clone)" to it.
    /// </summary>
    public static GameObject Instantiate(GameObject original, Transform parent) => original.Clone(parent);
}

public class ScriptableObject : Object
{
    public static T CreateInstance<T>() where T : ScriptableObject, new() => new T();
}

public class Sprite : Object { }

public class Component : Object
{
    public GameObject gameObject { get; internal set; }
}

public class Transform : Component
{
    private readonly List<Transform> children = new List<Transform>();

    public Transform parent { get; private set; }
    public int childCount => children.Count;

    public Transform GetChild(int index) => children[index];

    public void SetParent(Transform newParent)
    {
        parent?.children.Remove(this);
        parent = newParent;
        newParent?.children.Add(this);
    }
}

public class MonoBehaviour : Component
{
    private bool awoken;
    internal bool started;

    /// <summary>
    /// Only Awake, Start and Update are called on behaviours here; Unity also calls OnEnable,
    /// OnDisable and other messages.
    /// </summary>
    internal void Call(string method) =>
        GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);

    internal void Wake()
    {
        if (awoken) return;
        awoken = true;
        Call("Awake");
    }
}

public class GameObject : Object
{
    internal readonly List<MonoBehaviour> components = new List<MonoBehaviour>();

    public Transform transform { get; }
    public bool activeSelf { get; private set; } = true;
    public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

    public GameObject(string name)
    {
        this.name = name;
        transform = new Transform { gameObject = this };
        SceneManager.GetActiveScene().objects.Add(this);
    }

    public T AddComponent<T>() where T : MonoBehaviour, new()
    {
        T component = new T { gameObject = this };
        components.Add(component);
        if (activeInHierarchy) component.Wake();
        return component;
    }

    /// <summary>
    /// Only MonoBehaviours are searched, so GetComponent&lt;Transform&gt;() gives null here, while
    /// Unity returns the object's Transform.
    /// </summary>
    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    public void SetActive(bool value)
    {
        activeSelf = value;
        if (activeInHierarchy) Wake();
    }

    private void Wake()
    {
        foreach (MonoBehaviour component in components.ToArray()) component.Wake();
        for (int i = 0; i < transform.childCount; i++)
        {
            GameObject child = transform.GetChild(i).gameObject;
            if (child.activeSelf) child.Wake();
        }
    }

    internal GameObject Clone(Transform parent)
    {
        var copies = new Dictionary<object, object>();
        GameObject copy = Copy(copies);
        copy.activeSelf = false;
        copy.transform.SetParent(parent);
        // Serialized fields are copied; those pointing inside the original point at the copy.
        foreach (KeyValuePair<object, object> pair in copies.Where(pair => pair.Key is MonoBehaviour))
        {
            for (Type type = pair.Key.GetType(); type != typeof(MonoBehaviour); type = type.BaseType)
            {
                foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .Where(field => field.IsPublic || field.IsDefined(typeof(SerializeField))))
                {
                    object value = field.GetValue(pair.Key);
                    field.SetValue(pair.Value, value != null && copies.TryGetValue(value, out object inCopy) ? inCopy : value);
                }
            }
        }
        copy.SetActive(activeSelf);
        return copy;
    }

    private GameObject Copy(Dictionary<object, object> copies)
    {
        var copy = new GameObject(name) { activeSelf = activeSelf };
        copies[this] = copy;
        copies[transform] = copy.transform;
        foreach (MonoBehaviour component in components)
        {
            var componentCopy = (MonoBehaviour)Activator.CreateInstance(component.GetType());
            componentCopy.gameObject = copy;
            copy.components.Add(componentCopy);
            copies[component] = componentCopy;
        }
        for (int i = 0; i < transform.childCount; i++)
            transform.GetChild(i).gameObject.Copy(copies).transform.SetParent(copy.transform);
        return copy;
    }
}

/// <summary>The engine's frame: loads a pending scene, then runs Start where due and Update.</summary>
public static class PlayerLoop
{
    public static void RunFrame()
    {
        SceneManager.LoadPending();
        var behaviours = new List<MonoBehaviour>();
        foreach (GameObject root in SceneManager.GetActiveScene().GetRootGameObjects()) Collect(root, behaviours);
        foreach (MonoBehaviour behaviour in behaviours.Where(b => !b.started))
        {
            behaviour.started = true;
            behaviour.Call("Start");
        }
        foreach (MonoBehaviour behaviour in behaviours) behaviour.Call("Update");
    }

    private static void Collect(GameObject gameObject, List<MonoBehaviour> behaviours)
    {
        if (!gameObject.activeSelf) return;
        behaviours.AddRange(gameObject.components);
        for (int i = 0; i < gameObject.transform.childCount; i++) Collect(gameObject.transform.GetChild(i).gameObject, behaviours);
    }
}

public static class Debug
{
    public static void Log(object message) => Console.Error.WriteLine(message);
}

/// <summary>Kept as "key TAB value" lines in PlayerPrefs.txt in the working directory.</summary>
public static class PlayerPrefs
{
    private const string path = "PlayerPrefs.txt";
    private static readonly Dictionary<string, int> values = !File.Exists(path) ? new Dictionary<string, int>() :
        File.ReadAllLines(path).ToDictionary(line => line.Substring(0, line.LastIndexOf('\t')), line => int.Parse(line.Substring(line.LastIndexOf('\t') + 1)));

    public static void SetInt(string key, int value) => values[key] = value;

    public static int GetInt(string key) => values.TryGetValue(key, out int value) ? value : 0;

    public static void Save() => File.WriteAllLines(path, values.Select(pair => pair.Key + "\t" + pair.Value));
}
