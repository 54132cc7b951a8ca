// A plain stand-in for Unity, its player loop (Engine), microphone and speaker.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public static class Engine
{
    static List<MonoBehaviour> started = new();
    static List<(IEnumerator routine, float resumeAt)> coroutines = new();
    static float now;
    const BindingFlags Members = BindingFlags.Instance | BindingFlags.NonPublic;

    public static void Frame(float seconds, params KeyCode[] held)
    {
        now += Time.deltaTime = seconds;
        (Input.previous, Input.held) = (Input.held, held);
        var due = coroutines.Where(c => c.resumeAt <= now).ToList();
        var all = Component.all.OfType<MonoBehaviour>().ToList();
        foreach (var b in all.Except(started)) Call(b, "Start");
        started = all;
        foreach (var b in all) Call(b, "Update");
        coroutines.RemoveAll(due.Contains);
        due.ForEach(c => Step(c.routine));
    }

    public static void SetField(object target, string name, object value) =>
        target.GetType().GetField(name, Members).SetValue(target, value);

    static void Call(MonoBehaviour b, string method) => Run(() => b.GetType().GetMethod(method, Members)?.Invoke(b, null));

    internal static void Step(IEnumerator routine) =>
        Run(() => { if (routine.MoveNext()) coroutines.Add((routine, now + ((routine.Current as WaitForSeconds)?.seconds ?? 0))); });

    static void Run(Action action)
    {
        try { action(); } catch (Exception e) { Debug.LogError(e.InnerException ?? e); }
    }
}

public class SerializeField : Attribute { }
public enum KeyCode { Space, Escape }
public record WaitForSeconds(float seconds);
public record AudioClip { public bool done; }
public class RectTransform : Component { public Vector3 localScale; }
public static class Time { public static float deltaTime; }
public static class Debug { public static void LogError(object message) => Console.WriteLine(message); }

public static class Input
{
    internal static KeyCode[] held = [], previous = [];
    public static bool GetKeyDown(KeyCode key) => held.Contains(key) && !previous.Contains(key);
    public static bool GetKeyUp(KeyCode key) => previous.Contains(key) && !held.Contains(key);
}

public static class Mathf { public static float Lerp(float a, float b, float t) => a + (b - a) * Math.Clamp(t, 0, 1); }
public static class Random { public static int Range(int min, int max) => System.Random.Shared.Next(min, max); }

public static class Application { public static bool HasQuit; public static void Quit() => HasQuit = true; }

public record struct Vector3(float x, float y, float z)
{
    public static Vector3 zero => default;
    public static Vector3 one => new(1, 1, 1);
    public static Vector3 operator *(Vector3 v, float f) => new(v.x * f, v.y * f, v.z * f);
}

public class Material
{
    Dictionary<string, float> floats = new();
    public void SetFloat(string name, float value) => floats[name] = value;
    public float GetFloat(string name) => floats.GetValueOrDefault(name);
}

public class GameObject { public T AddComponent<T>() where T : Component, new() => new T { gameObject = this }; }

public class Component
{
    internal static List<Component> all = new();
    public GameObject gameObject;
    public Component() => all.Add(this);
    public T GetComponent<T>() => all.Where(c => c.gameObject == gameObject).OfType<T>().FirstOrDefault();
}

public class MonoBehaviour : Component
{
    public static void print(object message) => Console.WriteLine(message);
    public void StartCoroutine(IEnumerator routine) => Engine.Step(routine);
}

/// <summary>
/// This only prints the clip to the console, unlike Unity, which plays the clip's audio through the
/// source.
/// </summary>
public class AudioSource : Component { public void PlayOneShot(AudioClip clip) => Console.WriteLine("speaker plays " + clip); }

public static class Microphone
{
    static AudioClip clip;
    public static string[] devices = ["Microphone"];
    /// <summary>
    /// All four arguments are ignored and the returned clip holds no audio, unlike Unity, which
    /// records from the named device into a clip of the given length and frequency.
    /// </summary>
    public static AudioClip Start(string device, bool loop, int seconds, int frequency) => clip = new();
    public static void End(string device) => clip.done = true;
    public static bool IsRecording(string device) => clip is { done: false };
}
