// Stand-in for the Unity engine, which can't be had here: only the members the scripts use, and
// the engine's calls of Awake, OnEnable, Start and OnDisable as it makes them.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
  public class Object {
    // Every live component, in the order it was added
    internal static List<Component> live = new List<Component>();

    public string name;

    public static T FindObjectOfType<T>() where T : Object {
      foreach (Component c in live) {
        if (c is T found) {
          return found;
        }
      }
      return null;
    }

    // No scene is ever unloaded here, so every object already outlives its scene
    public static void DontDestroyOnLoad(Object target) {
    }

    public static void Destroy(Object obj) {
      GameObject go = (GameObject)obj;
      if (go.destroyed) {
        return;
      }
      go.destroyed = true;
      // Inside Awake the engine waits for the end of the frame, so AddComponent ends it
      if (!go.awaking) {
        go.Disable();
      }
    }
  }

  public class GameObject : Object {
    List<Component> components = new List<Component>();
    internal bool destroyed, awaking;

    public GameObject(string name) {
      this.name = name;
    }

    public T AddComponent<T>() where T : Component, new() {
      T c = new T();
      c.gameObject = this;
      components.Add(c);
      live.Add(c);
      awaking = true;
      Send(c, "Awake");
      Send(c, "OnEnable");
      awaking = false;
      if (destroyed) {
        Disable();
      } else {
        Send(c, "Start");
      }
      return c;
    }

    internal void Disable() {
      foreach (Component c in components) {
        live.Remove(c);
        Send(c, "OnDisable");
      }
    }

    // The engine finds these methods by name, private or not
    static void Send(Component c, string method) {
      c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(c, null);
    }
  }

  public class Component : Object {
    public GameObject gameObject;
  }

  public class MonoBehaviour : Component {
    public static void print(object message) {
      Debug.Log(message);
    }
  }

  public static class Debug {
    public static void Log(object message) {
      Console.WriteLine(message);
    }
  }
}
