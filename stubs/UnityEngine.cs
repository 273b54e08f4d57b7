// Stand-in for the Unity engine (namespace UnityEngine), not Unity itself: only the members that the
// game's scripts, the example and the tests call, behaving as ../shared/GAME.md describes. Nothing
// is drawn or heard; sounds, animations, links and quitting print one line each.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        /// <summary>
        /// Only a null reference counts as false here; Unity also treats a destroyed object as
        /// false.
        /// </summary>
        public static implicit operator bool(Object o) => o is not null;

        public static T FindObjectOfType<T>() where T : Object =>
            Engine.objects.Where(o => o.activeSelf).SelectMany(o => o.parts).OfType<T>().FirstOrDefault();

        // Calls a method by name, public or not, with the value when it takes one.
        internal bool Call(string method, object value = null)
        {
            var m = GetType().GetMethod(method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
            m?.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { value });
            return m != null;
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public Transform transform = new Transform();
        internal List<Component> parts = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            Engine.objects.Add(this);
        }

        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            parts.Add(c);
            // Awake runs at once even on a hidden object, whereas Unity waits until the object is
            // first activated.
            c.Call("Awake");
            return c;
        }

        public T GetComponent<T>() => parts.OfType<T>().FirstOrDefault();

        public static GameObject Find(string name) => Engine.objects.Find(o => o.activeSelf && o.name == name);

        /// <summary>
        /// A tag that was never defined just finds nothing here, whereas Unity throws an exception
        /// for it.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) => Engine.objects.Find(o => o.activeSelf && o.tag == tag);

        public void SendMessage(string method, object value = null)
        {
            bool received = false;
            foreach (var c in parts.ToList()) received |= c.Call(method, value);
            if (!received) Debug.Log("SendMessage " + method + " has no receiver on " + name + "!");
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        // No hierarchy here: the children are the object itself.
        public T GetComponentInChildren<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public void Invoke(string methodName, float time) => Engine.invokes.Add((this, methodName, Engine.clock + time));

        public void CancelInvoke() => Engine.invokes.RemoveAll(i => i.who == this);
    }

    /// <summary>The engine's loop: the loaded scene's objects, pending invokes and one frame at a time.</summary>
    public static class Engine
    {
        public static List<GameObject> objects = new List<GameObject>();
        internal static List<(MonoBehaviour who, string method, double at)> invokes = new List<(MonoBehaviour, string, double)>();
        internal static double clock;

        public static void Frame(float length)
        {
            Time.deltaTime = length * Time.timeScale;
            var live = objects.Where(o => o.activeSelf).SelectMany(o => o.parts).OfType<MonoBehaviour>().ToList();
            foreach (var b in live.Where(b => b.enabled && !b.started && b.gameObject.activeSelf))
            {
                b.started = true;
                b.Call("Start");
            }
            foreach (var b in live.Where(b => b.enabled && b.started && b.gameObject.activeSelf)) b.Call("Update");
            clock += Time.deltaTime;
            foreach (var i in invokes.Where(i => i.at <= clock).OrderBy(i => i.at).ToList())
                if (invokes.Remove(i)) i.who.Call(i.method);
            SceneManagement.SceneManager.EndOfFrame();
        }
    }

    public class Transform
    {
        public Vector3 eulerAngles;
        public void Rotate(Vector3 eulers) => eulerAngles = eulerAngles + eulers;
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public override string ToString() => "(" + x + ", " + y + ", " + z + ")";
    }

    public static class Time
    {
        public static float deltaTime;
        public static float timeScale = 1;
    }

    public static class Mathf
    {
        public static int RoundToInt(float f) => (int)Math.Round(f);
    }

    /// <summary>Kept in memory for this run only.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, int> ints = new Dictionary<string, int>();
        public static int GetInt(string key) => ints.GetValueOrDefault(key);
        public static void SetInt(string key, int value) => ints[key] = value;
        public static void Save() { }
        public static void DeleteAll() => ints.Clear();
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Application
    {
        public static event Action quitting;
        public static void OpenURL(string url) => Debug.Log("Open " + url);

        public static void Quit()
        {
            // This logs and raises quitting but the process keeps running, unlike a Unity player
            // build, which shuts down.
            Debug.Log("Quit");
            quitting?.Invoke();
        }
    }

    public class Material : Object
    {
        public Material(string name) => this.name = name;
    }

    public class AudioClip : Object { }

    public class AnimationClip : Object { }

    public class Renderer : Component
    {
        public Material material;
    }

    public class Collider : Component { }

    public class AudioSource : Behaviour
    {
        public void PlayOneShot(AudioClip clip) => Debug.Log(gameObject.name + " sounds " + clip.name);
    }

    public class Animation : Behaviour
    {
        /// <summary>
        /// Plays the clip at once with no blend, where Unity fades it in over time.
        /// </summary>
        public void CrossFade(string animation) => Play(animation);
        public bool Play(string animation)
        {
            Debug.Log(gameObject.name + " plays " + animation);
            return true;
        }
    }
}
