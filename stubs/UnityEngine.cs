// Stand-in for the Unity engine (UnityEngine): only the members the scripts call, plus Host, the
// engine's own loop, so the scripts run under .NET. Unity itself is the host and is not rebuilt.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        public static implicit operator bool(Object o) => o != null;
    }

    public class GameObject : Object
    {
        readonly List<Component> components = new List<Component>();
        bool active = true;
        public int layer;
        public Transform transform { get; }
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
        }

        public void SetActive(bool value) => active = value;

        // Only attaches: Awake waits for the next Host.Update, as in a scene load.
        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            Host.components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Transform : Component
    {
        readonly List<Transform> children = new List<Transform>();
        internal Transform parent;
        public Vector3 position, eulerAngles;
        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];

        public void SetParent(Transform newParent)
        {
            parent?.children.Remove(this);
            parent = newParent;
            newParent?.children.Add(this);
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        public void Invoke(string methodName, float time) => Host.Schedule(this, time, methodName, null);
        public void CancelInvoke(string methodName) => Host.timers.RemoveAll(t => t.owner == this && t.method == methodName);
        // Runs at once up to the first yield, as Unity does.
        public void StartCoroutine(IEnumerator routine) => Host.Step(this, routine);
        public void StopAllCoroutines() => Host.timers.RemoveAll(t => t.owner == this && t.routine != null);
    }

    public class Collider : Component
    {
    }

    public static class Physics
    {
        public static Collider[] OverlapSphere(Vector3 p, float radius) =>
            Host.components.OfType<Collider>().Where(c => c.gameObject.activeInHierarchy &&
                Math.Pow(c.transform.position.x - p.x, 2) + Math.Pow(c.transform.position.y - p.y, 2) + Math.Pow(c.transform.position.z - p.z, 2) <= radius * radius).ToArray();
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);
        public override string ToString() => $"({x}, {y}, {z})";
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) => (this.r, this.g, this.b, this.a) = (r, g, b, a);
    }

    public class Sprite : Object
    {
    }

    // No animation runs here: the clip last played counts as playing.
    public class Animation : Behaviour
    {
        string playing;
        public void Play(string animation) => playing = animation;
        public bool IsPlaying(string animation) => playing == animation;
    }

    public class AudioSource : Behaviour
    {
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, int> values = new Dictionary<string, int>();
        public static int GetInt(string key) => values.GetValueOrDefault(key);
        public static void SetInt(string key, int value) => values[key] = value;
    }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float timeScale = 1;
    }

    // The engine's own loop (no Unity name): Awake, Start, Invoke and coroutines on a game clock.
    public static class Host
    {
        internal record Timer(float due, MonoBehaviour owner, string method, IEnumerator routine);
        internal static readonly List<Component> components = new List<Component>();
        internal static readonly List<Timer> timers = new List<Timer>();
        static readonly HashSet<MonoBehaviour> awoken = new HashSet<MonoBehaviour>(), started = new HashSet<MonoBehaviour>();

        // Awakes, then starts, the new MonoBehaviours; then moves the clock on by seconds x timeScale,
        // running each Invoke and coroutine step that falls due, in time order.
        public static void Update(float seconds)
        {
            CallOnce(awoken, "Awake");
            CallOnce(started, "Start");
            float end = Time.time + seconds * Time.timeScale;
            Timer next;
            while ((next = timers.Where(t => t.due <= end).OrderBy(t => t.due).FirstOrDefault()) != null)
            {
                timers.Remove(next);
                Time.time = next.due;
                if (next.routine != null)
                {
                    Step(next.owner, next.routine);
                }
                else
                {
                    Call(next.owner, next.method);
                }
            }
            Time.time = end;
        }

        // Forgets all objects, timers, coroutines and PlayerPrefs keys, and resets the clock.
        public static void Clear()
        {
            components.Clear();
            timers.Clear();
            awoken.Clear();
            started.Clear();
            PlayerPrefs.values.Clear();
            Time.time = 0;
            Time.timeScale = 1;
        }

        internal static void Schedule(MonoBehaviour owner, float delay, string method, IEnumerator routine) =>
            timers.Add(new Timer(Time.time + delay, owner, method, routine));

        internal static void Step(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                Schedule(owner, ((WaitForSeconds)routine.Current).seconds, null, routine);
            }
        }

        // Calls the method on each MonoBehaviour not yet in done, found when the call begins.
        static void CallOnce(HashSet<MonoBehaviour> done, string method)
        {
            foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().Where(done.Add).ToList())
            {
                Call(b, method);
            }
        }

        static void Call(MonoBehaviour b, string method) =>
            b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(b, null);
    }
}
