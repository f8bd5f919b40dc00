// Stand-in for Unity and TextMesh Pro: the members the scripts call, and a player loop (PlayerLoop.Step).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        /// <summary>
        /// True for any reference that is not null; in Unity a destroyed object also converts to
        /// false.
        /// </summary>
        public static implicit operator bool(Object o) => o != null;
        public static T[] FindObjectsOfType<T>() =>
            GameObject.All.Where(g => g.activeSelf).SelectMany(g => g.Components).OfType<T>().ToArray();
        public static T FindObjectOfType<T>() => FindObjectsOfType<T>().FirstOrDefault();
    }

    public class GameObject : Object
    {
        public static List<GameObject> All = new();
        public string name;
        public bool activeSelf;
        public List<Component> Components = new();
        public GameObject(string name, bool active = true)
        {
            this.name = name;
            activeSelf = active;
            All.Add(this);
        }
        public void SetActive(bool value)
        {
            activeSelf = value;
            // This stub only clears the live flag. Unity sends OnDisable when an object is
            // deactivated, and sends OnEnable at once when it is activated; here OnEnable waits
            // for the next Step.
            foreach (var b in Components.OfType<MonoBehaviour>()) b.live &= value;
        }
        public T AddComponent<T>() where T : Component, new()
        {
            // Unity calls Awake during AddComponent on an active object; here it waits for the
            // next PlayerLoop.Step.
            var c = new T { gameObject = this };
            Components.Add(c);
            return c;
        }
        public T GetComponent<T>() => Components.OfType<T>().FirstOrDefault();
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component { public bool enabled = true; }
    public class Camera : Behaviour { }
    public class AudioListener : Behaviour { }
    public class AudioSource : Behaviour { public float volume = 1; }
    public class Renderer : Component { public int lightmapIndex; public Vector4 lightmapScaleOffset; }

    public class MonoBehaviour : Behaviour
    {
        internal bool awake, live, started;
        public static void print(object message) => Console.WriteLine(message);
        public void Invoke(string methodName, float time) => StartCoroutine(After(Time.time + time, methodName));
        IEnumerator After(float due, string methodName)
        {
            while (Time.time < due) yield return null;
            Send(methodName);
        }
        public void StartCoroutine(IEnumerator routine)
        {
            if (routine.MoveNext()) PlayerLoop.Routines.Add(routine);
        }
        internal void Send(string message) =>
            GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);
    }

    public static class PlayerLoop
    {
        public static List<IEnumerator> Routines = new();

        public static void Step(float seconds)
        {
            SceneManagement.SceneManager.Switch();
            Time.deltaTime = seconds * Time.timeScale;
            Time.time += Time.deltaTime;
            var all = GameObject.All.SelectMany(g => g.Components).OfType<MonoBehaviour>().ToList();
            foreach (var b in all.Where(b => b.gameObject.activeSelf && !b.live))
            {
                if (!b.awake) b.Send("Awake");
                b.awake = b.live = true;
                b.Send("OnEnable");
            }
            foreach (var b in all.Where(b => b.live))
            {
                if (!b.started) b.Send("Start");
                b.started = true;
                b.Send("Update");
                // Unity calls OnDrawGizmos only in the Editor, but this stub sends it every step.
                b.Send("OnDrawGizmos");
            }
            foreach (var routine in Routines.ToList())
                if (!routine.MoveNext()) Routines.Remove(routine);
        }
    }

    public record struct Vector4(float x, float y, float z, float w);
    public record struct Color(float r, float g, float b, float a = 1) { public static Color red => new(1, 0, 0); }

    public class HideInInspector : Attribute { }

    public static class PlayerPrefs
    {
        public static SortedDictionary<string, object> Saved = new();
        public static int GetInt(string key, int defaultValue = 0) => Saved.TryGetValue(key, out var v) ? (int)v : defaultValue;
        public static void SetInt(string key, int value) => Saved[key] = value;
        public static void SetFloat(string key, float value) => Saved[key] = value;
        public static void DeleteAll() => Saved.Clear();
    }

    public static class Time { public static float timeScale = 1, deltaTime, time; }
    public static class Mathf { public static float Clamp01(float value) => Math.Clamp(value, 0, 1); }
    /// <summary>
    /// This stub prints the URL instead of opening it.
    /// </summary>
    public static class Application { public static void OpenURL(string url) => Console.WriteLine("Open URL: " + url); }
    public static class Screen { public static int sleepTimeout; }
    public static class SleepTimeout { public const int NeverSleep = -1; }

    public class AsyncOperation { public float progress; public bool isDone; internal string sceneName; }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static Dictionary<string, Action> Scenes = new();
        public static string Active;
        static string next;
        static AsyncOperation loading;

        public static void LoadScene(string sceneName) => next = sceneName;
        public static AsyncOperation LoadSceneAsync(string sceneName) => loading = new() { sceneName = sceneName };

        internal static void Switch()
        {
            // As in Unity, the load holds at 0.9 for a frame, then the scene switches.
            if (loading?.progress >= 0.9f)
            {
                loading.isDone = true;
                next = loading.sceneName;
            }
            else if (loading != null) loading.progress += 0.225f;
            if (next == null) return;
            GameObject.All.Clear();
            PlayerLoop.Routines.Clear();
            Active = next;
            next = null;
            loading = null;
            if (Scenes.TryGetValue(Active, out var build)) build();
        }
    }
}

namespace UnityEngine.UI
{
    public class Toggle : Behaviour
    {
        bool on = true;
        public Action<bool> onValueChanged = delegate { };
        public bool isOn { get => on; set { if (on != value) onValueChanged(on = value); } }
    }

    public class Slider : Behaviour
    {
        float current;
        public Action<float> onValueChanged = delegate { };
        public float value { get => current; set { if (current != value) onValueChanged(current = value); } }
    }
}

namespace TMPro
{
    public class TextMeshProUGUI : UnityEngine.Behaviour { public string text; public UnityEngine.Color color = new(1, 1, 1); }
}
