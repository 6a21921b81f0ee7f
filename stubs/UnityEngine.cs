// Stand-in for the Unity engine, which is not on this machine and which no registry serves. It holds only
// the members that the game's scripts call, and the part of Unity's player that they rest on: the build
// settings, scene loads, the frame loop, Invoke, keys and trigger hits, which a host drives through Engine.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
        public static float Dot(Vector3 a, Vector3 b) { return a.x * b.x + a.y * b.y + a.z * b.z; }
        public static Vector3 Cross(Vector3 a, Vector3 b) { return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x); }
        public Vector3 normalized { get { return this * (1 / (float)Math.Sqrt(Dot(this, this))); } }
        public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z); }
    }

    public class Object
    {
        public string name;

        public static void Destroy(Object obj)
        {
            Engine.objects.Remove(obj as GameObject);
        }
    }

    public class GameObject : Object
    {
        public string tag;
        public readonly List<Component> components = new List<Component>();
        bool active = true;

        /// <summary>A new object joins the scene that is loaded, shown, with a Transform.</summary>
        public GameObject(string name)
        {
            this.name = name;
            AddComponent(typeof(Transform));
            Engine.objects.Add(this);
        }
        public GameObject gameObject { get { return this; } }
        public Transform transform { get { return GetComponent<Transform>(); } }
        public bool activeSelf { get { return active; } }
        public void SetActive(bool value) { active = value; }

        public Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            c.name = name;
            components.Add(c);
            return c;
        }
        public Component GetComponent(Type type) { return components.FirstOrDefault(type.IsInstanceOfType); }
        public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform { get { return gameObject.transform; } }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 forward = new Vector3(0, 0, 1);

        public void LookAt(Vector3 worldPosition) { forward = (worldPosition - position).normalized; }

        /// <summary>Turns the position and the facing by angle degrees about the axis through point.</summary>
        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            position = point + Turn(position - point, axis.normalized, angle * Math.PI / 180);
            forward = Turn(forward, axis.normalized, angle * Math.PI / 180);
        }
        static Vector3 Turn(Vector3 v, Vector3 k, double radians)
        {
            float c = (float)Math.Cos(radians), s = (float)Math.Sin(radians);
            return v * c + Vector3.Cross(k, v) * s + k * (Vector3.Dot(k, v) * (1 - c));
        }
    }

    public class Collider : Component { }

    public class AudioSource : Component
    {
        public void Play() { Console.WriteLine(name + " plays"); }
    }

    public class MonoBehaviour : Component
    {
        internal bool awoken, started;

        public static void print(object message) { Console.WriteLine(message); }
        public void Invoke(string methodName, float time) { InvokeRepeating(methodName, time, 0); }
        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            Engine.invokes.Add(new Engine.Call { script = this, method = methodName, due = Time.time + time, rate = repeatRate });
        }
    }

    public enum KeyCode { Escape }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) { return Engine.keys.Contains(key); }
    }

    public static class Mathf
    {
        public static int Max(int a, int b) { return Math.Max(a, b); }
    }

    public static class Time
    {
        public static float timeScale = 1;
        /// <summary>The last frame's seconds, scaled by timeScale.</summary>
        public static float deltaTime;
        internal static double time;
    }

    public static class AudioListener
    {
        public static float volume = 1;
        public static bool pause;
    }

    public static class Application
    {
        public static bool isEditor { get { return false; } }
        public static int loadedLevel { get { return Engine.scene; } }
        public static void LoadLevel(int index) { Engine.Load(index, "" + index); }
        public static void LoadLevel(string name) { Engine.Load(Array.IndexOf(Engine.scenes, name), "'" + name + "'"); }
        public static void OpenURL(string url) { Console.WriteLine("open " + url); }
        public static void Quit()
        {
            Console.WriteLine("the player quits");
            Engine.quit = true;
        }
    }

    /// <summary>Unset keys read 0 and "". The save is a file of key and value lines that outlives the program.</summary>
    public static class PlayerPrefs
    {
        public static string file = "playerprefs.txt";
        static Dictionary<string, string> prefs;
        static string loaded;

        static Dictionary<string, string> All()
        {
            if (loaded != file)
            {
                loaded = file;
                prefs = File.Exists(file) ? File.ReadAllLines(file).Select(l => l.Split('\t')).ToDictionary(p => p[0], p => p[1]) : new Dictionary<string, string>();
            }
            return prefs;
        }
        public static string GetString(string key) { string value; return All().TryGetValue(key, out value) ? value : ""; }
        public static int GetInt(string key) { int value; return int.TryParse(GetString(key), out value) ? value : 0; }
        public static void SetInt(string key, int value) { SetString(key, "" + value); }
        public static void SetString(string key, string value)
        {
            All()[key] = value;
            File.WriteAllLines(file, prefs.Select(p => p.Key + "\t" + p.Value));
        }
    }

    /// <summary>
    /// The player's side that the host drives: the build settings, the loaded scene's objects, the frame
    /// loop, keys pressed and trigger hits.
    /// </summary>
    public static class Engine
    {
        public class Call { public MonoBehaviour script; public string method; public double due; public float rate; }

        /// <summary>The build settings: a scene's index and its name.</summary>
        public static string[] scenes = new string[0];
        public static List<GameObject> objects = new List<GameObject>();
        public static HashSet<KeyCode> keys = new HashSet<KeyCode>();
        public static int scene = -1;
        public static bool quit;
        internal static List<Call> invokes = new List<Call>();
        static Action<int> build;
        static int pending = -1;

        /// <summary>Starts the player on the first scene; build lays out a scene's objects when it loads.</summary>
        public static void Start(string[] buildSettings, Action<int> builder, int first)
        {
            scenes = buildSettings;
            build = builder;
            quit = false;
            Time.timeScale = 1;
            AudioListener.volume = 1;
            AudioListener.pause = false;
            Load(first, "" + first);
        }

        internal static void Load(int index, string named)
        {
            if (index > 0 && index < scenes.Length && scenes[index] != null) pending = index;
            else Console.WriteLine("scene " + named + " couldn't be loaded: it is not in the build settings");
        }

        /// <summary>
        /// One frame: a scene load asked for in the frame before, then Awake and Start once and Update on
        /// each script of a shown object, then the Invokes that are due by scaled time.
        /// </summary>
        public static void Frame(float seconds)
        {
            if (pending >= 0)
            {
                objects.Clear();
                invokes.Clear();
                scene = pending;
                pending = -1;
                build(scene);
            }
            Time.deltaTime = seconds * Time.timeScale;
            Time.time += Time.deltaTime;
            foreach (MonoBehaviour b in Scripts().Where(b => !b.awoken)) { b.awoken = true; Send(b, "Awake"); }
            foreach (MonoBehaviour b in Scripts().Where(b => !b.started)) { b.started = true; Send(b, "Start"); }
            foreach (MonoBehaviour b in Scripts().Where(b => b.started)) Send(b, "Update");
            foreach (Call c in invokes.ToArray())
            {
                while (c.due <= Time.time && invokes.Contains(c))
                {
                    if (c.rate > 0) c.due += c.rate; else invokes.Remove(c);
                    if (objects.Contains(c.script.gameObject)) Send(c.script, c.method);
                }
            }
            keys.Clear();
        }

        /// <summary>The car runs into other: OnTriggerEnter reaches each script of the car.</summary>
        public static void Hit(GameObject car, GameObject other)
        {
            Collider collider = other.GetComponent<Collider>() ?? (Collider)other.AddComponent(typeof(Collider));
            foreach (MonoBehaviour b in car.components.OfType<MonoBehaviour>().ToArray()) Send(b, "OnTriggerEnter", collider);
        }

        static MonoBehaviour[] Scripts()
        {
            return objects.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToArray();
        }

        static void Send(MonoBehaviour b, string method, params object[] args)
        {
            MethodInfo m = b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m != null) m.Invoke(b, args);
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }
}

