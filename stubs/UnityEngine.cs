// A plain stand-in of the Unity engine, not a rebuild of it: only the types and members that the
// game's code and the example host call, enough for the game to run in a console. Engine runs the
// frames; the host fills Input, delivers collisions and registers the scene builders.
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

        public static void Destroy(Object obj)
        {
            // Removes at once, unlike Unity, which destroys at the end of the frame.
            Engine.scene.Remove(obj as GameObject);
        }

        public static T[] FindObjectsOfType<T>()
        {
            return Engine.scene.Where(o => o.activeSelf).SelectMany(o => o.components).OfType<T>().ToArray();
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public Transform transform;
        internal List<Component> components = new List<Component>();
        bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.scene.Add(this);
        }

        public bool activeSelf { get { return active; } }

        public void SetActive(bool value) { active = value; }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

        // Calls the method of that name, private ones too, on every script of the object.
        public void SendMessage(string methodName, object value = null)
        {
            // A method no script has is silently skipped, unlike Unity, which by default logs a
            // "no receiver" error.
            foreach (var b in components.OfType<MonoBehaviour>().ToArray()) b.Call(methodName, value);
        }

        public static GameObject Find(string name) { return Engine.scene.Find(o => o.active && o.name == name); }

        /// <summary>
        /// A tag that is not defined gives null in this stub, unlike Unity, which throws.
        /// </summary>
        public static GameObject FindWithTag(string tag) { return Engine.scene.Find(o => o.active && o.tag == tag); }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        internal void Call(string method, object value = null)
        {
            GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                ?.Invoke(this, value == null ? null : new[] { value });
        }

        public static void print(object message) { Console.WriteLine(message); }

        public void StartCoroutine(IEnumerator routine) { Engine.Step(new Engine.Routine { owner = this, body = routine }); }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    public class WaitForSeconds
    {
        public float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class AsyncOperation
    {
        public bool isDone;
    }

    /// <summary>The stand-in's frame loop, driven by the host.</summary>
    public static class Engine
    {
        internal class Routine { public MonoBehaviour owner; public IEnumerator body; public float until; }

        internal static List<GameObject> scene = new List<GameObject>();
        static List<Routine> routines = new List<Routine>();
        internal static string pendingScene;
        internal static AsyncOperation pendingLoad;

        internal static void Step(Routine r)
        {
            if (!r.body.MoveNext())
            {
                routines.Remove(r);
                return;
            }
            var wait = r.body.Current as WaitForSeconds;
            r.until = Time.time + (wait == null ? 0 : wait.seconds);
            if (!routines.Contains(r)) routines.Add(r);
        }

        internal static void Clear()
        {
            scene.Clear();
            routines.Clear();
        }

        /// <summary>One frame: Start where due, Update, physics, coroutines, then a pending scene load.</summary>
        public static void Frame()
        {
            foreach (var b in Object.FindObjectsOfType<MonoBehaviour>().Where(b => !b.started))
            {
                b.started = true;
                b.Call("Start");
            }
            foreach (var b in Object.FindObjectsOfType<MonoBehaviour>())
                if (scene.Contains(b.gameObject)) b.Call("Update");
            foreach (var rb in Object.FindObjectsOfType<Rigidbody>()) rb.Fall();
            Time.time += Time.deltaTime;
            foreach (var r in routines.ToArray())
                if (scene.Contains(r.owner.gameObject) && Time.time >= r.until) Step(r);
            Input.key = null;
            if (pendingScene != null)
            {
                var name = pendingScene;
                pendingScene = null;
                SceneManagement.SceneManager.LoadScene(name);
                pendingLoad.isDone = true;
            }
        }

        public static void Run(float seconds)
        {
            for (int i = 0; i < Math.Round(seconds * 60); i++) Frame();
        }
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float time;
        /// <summary>
        /// Fixed at 1/60 s times timeScale, unlike Unity, where deltaTime follows the real frame
        /// time.
        /// </summary>
        public static float deltaTime { get { return timeScale / 60f; } }
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Values live in memory only and are lost at exit, unlike Unity, which saves them to disk.
        /// </summary>
        static Dictionary<string, int> values = new Dictionary<string, int>();
        public static int GetInt(string key) { return values.TryGetValue(key, out var v) ? v : 0; }
        public static void SetInt(string key, int value) { values[key] = value; }
        public static bool HasKey(string key) { return values.ContainsKey(key); }
        public static void DeleteAll() { values.Clear(); }
    }

    public enum KeyCode { Escape }

    public static class Input
    {
        /// <summary>Set by the host: the key pressed this frame, and the held axes.</summary>
        public static KeyCode? key;
        public static Dictionary<string, float> axes = new Dictionary<string, float>();
        public static bool GetKeyDown(KeyCode k) { return key == k; }
        /// <summary>
        /// Returns the raw set value, unlike Unity, which smooths keyboard axes toward their
        /// target.
        /// </summary>
        public static float GetAxis(string axisName) { return axes.TryGetValue(axisName, out var v) ? v : 0; }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class Screen
    {
        public static int sleepTimeout;
    }

    public static class Application
    {
        /// <summary>Read by the host, which ends its loop.</summary>
        public static bool quitRequested;
        public static void Quit() { quitRequested = true; }
        public static void OpenURL(string url) { Console.WriteLine("open " + url); }
    }

    public class AudioClip : Object { }

    public static class AudioListener
    {
        public static bool pause;
    }

    public class AudioSource : Component
    {
        public bool mute;
        public bool isPlaying;

        public void PlayOneShot(AudioClip clip)
        {
            isPlaying = true;
            if (!mute && !AudioListener.pause) Console.WriteLine("sound " + clip.name);
        }

        public void Play() { isPlaying = true; }
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
        public override string ToString() { return string.Format("({0:0.##}, {1:0.##}, {2:0.##})", x, y, z); }
    }

    /// <summary>Turns only about the vertical axis: eulerAngles.y is the facing in degrees.</summary>
    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 eulerAngles;

        public void Translate(Vector3 local)
        {
            double a = eulerAngles.y * Math.PI / 180;
            position += new Vector3((float)(local.x * Math.Cos(a) + local.z * Math.Sin(a)), local.y,
                (float)(local.z * Math.Cos(a) - local.x * Math.Sin(a)));
        }

        /// <summary>
        /// Only y turns here, unlike Unity, which also rotates about x and z.
        /// </summary>
        public void Rotate(float x, float y, float z) { eulerAngles.y = (eulerAngles.y + y) % 360; }

        public void LookAt(Transform target)
        {
            eulerAngles.y = (float)(Math.Atan2(target.position.x - position.x, target.position.z - position.z) * 180 / Math.PI);
        }
    }

    /// <summary>Moves its object by velocity under gravity each frame, resting at y = 0.</summary>
    public class Rigidbody : Component
    {
        public Vector3 velocity;

        internal void Fall()
        {
            velocity.y -= 9.81f * Time.deltaTime;
            transform.position += velocity * Time.deltaTime;
            // A floor at y = 0 is built in; Unity's Rigidbody has none without a collider.
            if (transform.position.y <= 0)
            {
                transform.position.y = 0;
                velocity.y = 0;
            }
        }
    }

    public class Collider : Component { }

    public class Collision
    {
        public Collider collider;
        public GameObject gameObject;

        public Collision(GameObject other)
        {
            gameObject = other;
            collider = other.GetComponent<Collider>();
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }

    public class Slider : Component
    {
        float v;
        public float value { get { return v; } set { v = Math.Clamp(value, 0, 1); } }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>Registered by the host: what builds each scene, and the one shown.</summary>
        public static Dictionary<string, Action> builders = new Dictionary<string, Action>();
        public static string sceneName;

        public static void LoadScene(string sceneName)
        {
            Engine.Clear();
            SceneManager.sceneName = sceneName;
            // Loads immediately within the call, unlike Unity, which completes LoadScene in the
            // next frame.
            builders[sceneName]();
        }

        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            Engine.pendingScene = sceneName;
            return Engine.pendingLoad = new AsyncOperation();
        }
    }
}

// Nothing of Unity Ads is called; the game only names the namespace.
namespace UnityEngine.Advertisements { }
