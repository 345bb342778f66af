// Stand-in for the Unity engine. Unity is not rebuilt: this holds only the members that the game's
// scripts, the other stand-ins and the host in example/ call, run the way Unity runs them.
// The host's seam: Application.buildScene builds a scene by its index, Application.RunFrame runs one frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>
        /// Removal is immediate here, unlike Unity, which destroys the object at the end of the
        /// current frame.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj is Component component) component.gameObject.components.Remove(component);
            if (obj is GameObject gameObject)
            {
                GameObject.all.Remove(gameObject);
                foreach (Transform child in gameObject.transform.children.ToArray()) Destroy(child.gameObject);
            }
        }
    }

    public class GameObject : Object
    {
        internal static List<GameObject> all = new List<GameObject>();
        internal List<Component> components = new List<Component>();
        bool active = true;
        public string tag = "Untagged";
        public Transform transform;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            all.Add(this);
        }

        public bool activeInHierarchy
        {
            get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        /// <summary>
        /// Only the flag changes here; Unity also sends OnEnable or OnDisable.
        /// </summary>
        public void SetActive(bool value)
        {
            active = value;
        }

        public T GetComponent<T>() where T : Component
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        internal static T[] Live<T>() where T : Component
        {
            return all.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<T>()).ToArray();
        }

        public static GameObject Find(string name)
        {
            return all.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
        }

        public void SendMessage(string methodName)
        {
            if (!Send(methodName, null)) Debug.Log("SendMessage " + methodName + " has no receiver!");
        }

        internal bool Send(string methodName, object arg)
        {
            bool received = false;
            foreach (Component component in components.ToArray()) received |= Call(component, methodName, arg);
            return received;
        }

        internal static bool Call(Component component, string methodName, object arg)
        {
            MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            method?.Invoke(component, arg == null ? null : new[] { arg });
            return method != null;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal static List<IEnumerator> routines = new List<IEnumerator>();
        internal bool started;

        /// <summary>
        /// Routines here sit in one list shared by all behaviours and keep running after their
        /// object is deactivated or destroyed, until the next level load; Unity stops them in those
        /// cases.
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            if (routine.MoveNext()) routines.Add(routine);
        }

        internal static void RunCoroutines()
        {
            foreach (IEnumerator routine in routines.ToArray())
            {
                if (routine.Current is WaitForSeconds wait && Time.timeSinceLevelLoad < wait.until) continue;
                if (!routine.MoveNext()) routines.Remove(routine);
            }
        }
    }

    public class WaitForSeconds
    {
        internal float until;

        public WaitForSeconds(float seconds)
        {
            until = Time.timeSinceLevelLoad + seconds;
        }
    }

    public class Transform : Component
    {
        Transform parentTransform;
        internal List<Transform> children = new List<Transform>();
        public Vector3 localPosition, eulerAngles;

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        public Vector3 position
        {
            // The parent's rotation and scale are ignored here, unlike Unity's world position,
            // which applies them.
            get { return parent == null ? localPosition : parent.position + localPosition; }
            set { localPosition = parent == null ? value : value - parent.position; }
        }

        public Vector3 forward
        {
            get
            {
                float yaw = eulerAngles.y * MathF.PI / 180, pitch = eulerAngles.x * MathF.PI / 180;
                return new Vector3(MathF.Sin(yaw) * MathF.Cos(pitch), -MathF.Sin(pitch), MathF.Cos(yaw) * MathF.Cos(pitch));
            }
        }

        public void Rotate(Vector3 eulers)
        {
            eulerAngles = eulerAngles + eulers;
        }

        public void LookAt(Transform target)
        {
            Vector3 way = target.position - position;
            eulerAngles = new Vector3(-MathF.Atan2(way.y, MathF.Sqrt(way.x * way.x + way.z * way.z)), MathF.Atan2(way.x, way.z), 0) * (180 / MathF.PI);
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 right
        {
            get { return new Vector3(1, 0, 0); }
        }

        public float magnitude
        {
            get { return MathF.Sqrt(x * x + y * y + z * z); }
        }

        public float this[int index]
        {
            // Any index other than 0 or 1 gives z here; Unity throws for indexes outside 0 to 2.
            get { return index == 0 ? x : index == 1 ? y : z; }
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
    }

    public class Collider : Component
    {
        public bool isTrigger;
    }

    public class BoxCollider : Collider
    {
        static HashSet<(BoxCollider, BoxCollider)> touching = new HashSet<(BoxCollider, BoxCollider)>();
        public Vector3 size = new Vector3(1, 1, 1);

        /// <summary>
        /// Only OnTriggerEnter is sent, with no OnTriggerStay or OnTriggerExit, and no Rigidbody is
        /// needed, unlike Unity; boxes also have no rotation or scale.
        /// </summary>
        internal static void Contacts()
        {
            BoxCollider[] live = GameObject.Live<BoxCollider>();
            foreach (BoxCollider trigger in live.Where(b => b.isTrigger))
                foreach (BoxCollider other in live.Where(b => !b.isTrigger))
                {
                    Vector3 apart = trigger.transform.position - other.transform.position, reach = (trigger.size + other.size) * 0.5f;
                    if (!(MathF.Abs(apart.x) < reach.x && MathF.Abs(apart.y) < reach.y && MathF.Abs(apart.z) < reach.z))
                        touching.Remove((trigger, other));
                    else if (touching.Add((trigger, other)))
                    {
                        trigger.gameObject.Send("OnTriggerEnter", other);
                        other.gameObject.Send("OnTriggerEnter", trigger);
                    }
                }
        }

        internal static void Clear()
        {
            touching.Clear();
        }
    }

    public struct RaycastHit
    {
        public Collider collider;
    }

    public static class Physics
    {
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
        {
            hitInfo = new RaycastHit();
            float nearest = float.MaxValue;
            // Triggers are skipped here, while Unity's Raycast hits them by default; a box that
            // contains the origin is hit at distance 0 here, where Unity reports no hit.
            foreach (BoxCollider box in GameObject.Live<BoxCollider>().Where(b => !b.isTrigger))
            {
                Vector3 low = box.transform.position - box.size * 0.5f, high = low + box.size;
                float enter = 0, leave = float.MaxValue;
                for (int axis = 0; axis < 3; axis++)
                {
                    float a = (low[axis] - origin[axis]) / direction[axis], b = (high[axis] - origin[axis]) / direction[axis];
                    enter = MathF.Max(enter, MathF.Min(a, b));
                    leave = MathF.Min(leave, MathF.Max(a, b));
                }
                if (enter <= leave && enter < nearest)
                {
                    nearest = enter;
                    hitInfo.collider = box;
                }
            }
            return hitInfo.collider != null;
        }
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60;
    }

    public class Animation : Behaviour
    {
        string playing;

        public void Play(string animation)
        {
            playing = animation;
        }

        public void Stop()
        {
            playing = null;
        }

        public bool IsPlaying(string name)
        {
            return playing == name;
        }
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
        }

        public void Stop()
        {
            isPlaying = false;
        }
    }

    public class ParticleSystem : Component
    {
    }

    public static class AudioListener
    {
        public static bool pause;
    }

    public static class Time
    {
        public static float deltaTime, timeSinceLevelLoad, timeScale = 1;
    }

    public static class Mathf
    {
        public static int CeilToInt(float f)
        {
            return (int)MathF.Ceiling(f);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public enum KeyCode { None, Escape }

    public static class Input
    {
        public static KeyCode held;

        public static bool GetKey(KeyCode key)
        {
            return key == held;
        }
    }

    public static class Application
    {
        public static int loadedLevel;
        public static bool hasQuit;
        public static Action<int> buildScene;
        static int pending = -1;

        public static void LoadLevel(int index)
        {
            pending = index;
        }

        public static void OpenURL(string url)
        {
            Console.WriteLine("open " + url);
        }

        public static void Quit()
        {
            hasQuit = true;
        }

        public static bool RunFrame(float step)
        {
            Time.deltaTime = step * Time.timeScale;
            Time.timeSinceLevelLoad += Time.deltaTime;
            MonoBehaviour[] live = GameObject.Live<MonoBehaviour>();
            foreach (MonoBehaviour behaviour in live.Where(b => b.enabled && !b.started))
            {
                behaviour.started = true;
                GameObject.Call(behaviour, "Start", null);
            }
            foreach (MonoBehaviour behaviour in live)
                if (behaviour.started && behaviour.enabled && behaviour.gameObject.activeInHierarchy && behaviour.gameObject.components.Contains(behaviour))
                    GameObject.Call(behaviour, "Update", null);
            MonoBehaviour.RunCoroutines();
            BoxCollider.Contacts();
            Input.held = KeyCode.None;
            if (pending < 0) return false;
            // Every object is dropped here; Unity keeps those marked DontDestroyOnLoad.
            GameObject.all.Clear();
            MonoBehaviour.routines.Clear();
            BoxCollider.Clear();
            loadedLevel = pending;
            pending = -1;
            Time.timeSinceLevelLoad = 0;
            buildScene(loadedLevel);
            return true;
        }
    }

    public static class PlayerPrefs
    {
        static string path
        {
            get { return Environment.GetEnvironmentVariable("PLAYERPREFS") ?? "playerprefs.txt"; }
        }

        static Dictionary<string, int> Read()
        {
            Dictionary<string, int> prefs = new Dictionary<string, int>();
            if (File.Exists(path))
                foreach (string[] pair in File.ReadAllLines(path).Select(line => line.Split('=')).Where(pair => pair.Length == 2))
                    prefs[pair[0]] = int.Parse(pair[1]);
            return prefs;
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            return Read().TryGetValue(key, out int value) ? value : defaultValue;
        }

        public static bool HasKey(string key)
        {
            return Read().ContainsKey(key);
        }

        /// <summary>
        /// Each SetInt rewrites the file and each read reopens it, unlike Unity, which keeps prefs
        /// in memory until Save or quit.
        /// </summary>
        public static void SetInt(string key, int value)
        {
            Dictionary<string, int> prefs = Read();
            prefs[key] = value;
            File.WriteAllLines(path, prefs.Select(pair => pair.Key + "=" + pair.Value));
        }
    }
}
