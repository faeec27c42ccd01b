// Stand-in for the Unity engine: only what src/ and the start call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine;

public class SerializeField : Attribute { }

public class Texture2D { }

public class Object {
    // Copies each component; a field that pointed at one of the original's components points at the copy's one.
    public static GameObject Instantiate(GameObject original) {
        GameObject copy = new GameObject();
        foreach (Component component in original.components) {
            Component clone = (Component)component.MemberwiseClone();
            clone.gameObject = copy;
            copy.components.Add(clone);
        }
        foreach (Component clone in copy.components) {
            foreach (FieldInfo field in clone.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)) {
                int index = original.components.IndexOf(field.GetValue(clone) as Component);
                if (index >= 0) {
                    field.SetValue(clone, copy.components[index]);
                }
            }
        }
        return copy;
    }

    /// <summary>
    /// Unity removes the object itself at the end of the frame; this stub only detaches it from its
    /// parent and leaves the object intact.
    /// </summary>
    public static void Destroy(GameObject obj) {
        obj.transform.parent = null;
    }
}

public class GameObject {
    public List<Component> components = new List<Component>();
    public Transform transform;

    public GameObject() {
        transform = new Transform { gameObject = this };
    }

    public T AddComponent<T>() where T : Component, new() {
        T component = new T { gameObject = this };
        components.Add(component);
        return component;
    }

    public T GetComponent<T>() where T : Component {
        return (T)components.Find(component => component is T);
    }

    public void SetActive(bool value) { }
}

public class Component : Object {
    public GameObject gameObject;
}

public class Transform : Component {
    public List<Transform> children = new List<Transform>();
    Transform parentTransform;

    public Transform parent {
        set {
            parentTransform?.children.Remove(this);
            parentTransform = value;
            parentTransform?.children.Add(this);
        }
    }
}

public class MonoBehaviour : Component {
    static List<IEnumerator> coroutines = new List<IEnumerator>();

    // Calls the behaviour's method by name, a private one too, as the engine's messages do.
    public object SendMessage(string methodName, object value = null) {
        // Unity's SendMessage reaches every MonoBehaviour on the GameObject and returns nothing;
        // this stub calls only this behaviour, returns the method's result, and ignores a missing
        // method silently.
        MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        return method?.Invoke(this, value == null ? null : new[] { value });
    }

    public void StartCoroutine(string methodName, object value = null) {
        IEnumerator routine = (IEnumerator)SendMessage(methodName, value);
        if (routine.MoveNext()) {
            coroutines.Add(routine);
        }
    }

    // The player loop's frame: carries on each coroutine whose wait is over.
    public static void Step() {
        foreach (IEnumerator routine in coroutines.ToArray()) {
            if (routine.Current is WaitUntil wait && !wait.predicate()) {
                continue;
            }
            if (!routine.MoveNext()) {
                coroutines.Remove(routine);
            }
        }
    }
}

public class WaitUntil {
    public Func<bool> predicate;

    public WaitUntil(Func<bool> predicate) {
        this.predicate = predicate;
    }
}

public class WaitForSeconds : WaitUntil {
    public WaitForSeconds(float seconds) : base(null) {
        // Unity's WaitForSeconds counts scaled game time; this stub counts wall-clock time.
        DateTime end = DateTime.Now.AddSeconds(seconds);
        predicate = () => DateTime.Now >= end;
    }
}

public static class Application {
    public static string dataPath => Directory.GetCurrentDirectory();
}

public static class Debug {
    public static void Log(object message) {
        Console.WriteLine(message);
    }
}

// Unity's JsonUtility writes public fields, so System.Text.Json is told to include them.
public static class JsonUtility {
    static JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

    public static string ToJson(object obj) => JsonSerializer.Serialize(obj, obj.GetType(), options);

    public static T FromJson<T>(string json) => JsonSerializer.Deserialize<T>(json, options);
}
