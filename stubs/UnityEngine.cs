// Stand-in for the Unity engine: objects, components, transforms, the lifecycle and the few
// services the scripts call. Not the engine; it does only what lets the scripts run.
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
        bool destroyed;

        public static implicit operator bool(Object o) => o is not null && !o.destroyed;

        public static Object Instantiate(Object original) => Instantiate<Object>(original);

        /// <summary>Copies the object with its children and components; references inside the copy point at the copied parts.</summary>
        public static T Instantiate<T>(T original) where T : Object
        {
            GameObject source = original as GameObject ?? (original as Component).gameObject;
            var map = new Dictionary<Object, Object>();
            Copy(source, map);
            foreach (Object copy in map.Values)
                for (Type t = copy.GetType(); t != null; t = t.BaseType)
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        object value = f.GetValue(copy);
                        if (value is Object o && map.TryGetValue(o, out Object mapped))
                            f.SetValue(copy, mapped);
                        else if (value is IList list && f.FieldType.IsGenericType)
                        {
                            IList newList = (IList)Activator.CreateInstance(f.FieldType);
                            foreach (object item in list)
                                newList.Add(item is Object io && map.TryGetValue(io, out Object im) ? im : item);
                            f.SetValue(copy, newList);
                        }
                    }
            var root = (GameObject)map[source];
            root.name += "(Clone)";
            root.transform.SetParent(null);
            // The clone is always made active, while Unity keeps the active state of the original,
            // so cloning an inactive prefab here runs its Awake at once.
            root.SetActive(true);
            return (T)map[original];
        }

        static void Copy(GameObject go, Dictionary<Object, Object> map)
        {
            map[go] = (Object)go.MemberwiseClone();
            foreach (Component c in go.components)
            {
                var copy = (Component)c.MemberwiseClone();
                map[c] = copy;
                if (copy is MonoBehaviour mb) mb.Register();
            }
            foreach (Transform child in go.transform)
                Copy(child.gameObject, map);
        }

        /// <summary>Destroys at once (the engine waits for the end of the frame) and runs OnDestroy.</summary>
        public static void Destroy(Object obj)
        {
            if (!obj) return;
            obj.destroyed = true;
            if (obj is GameObject go)
            {
                go.transform.SetParent(null);
                foreach (Transform child in go.transform.Cast<Transform>().ToList())
                    Destroy(child.gameObject);
                go.components.ForEach(Destroy);
            }
            else if (obj is MonoBehaviour mb)
            {
                MonoBehaviour.live.Remove(mb);
                mb.Call("OnDestroy");
            }
        }

        /// <summary>
        /// Only live MonoBehaviours are searched, while Unity's FindObjectsOfType also returns
        /// other component and object types.
        /// </summary>
        public static T[] FindObjectsOfType<T>() where T : Object =>
            MonoBehaviour.live.Where(b => b.gameObject.activeInHierarchy).OfType<T>().ToArray();
    }

    public sealed class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        public Transform transform { get; private set; }
        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public GameObject(string name = "New Game Object")
        {
            this.name = name;
            transform = (Transform)AddComponent(typeof(Transform));
        }

        /// <summary>
        /// Unity also sends OnEnable and OnDisable when the state changes; this stub sends neither
        /// and only runs Awake when the object becomes active.
        /// </summary>
        public void SetActive(bool value)
        {
            activeSelf = value;
            Wake();
        }

        void Wake()
        {
            if (!activeInHierarchy) return;
            foreach (MonoBehaviour mb in components.OfType<MonoBehaviour>().ToList())
                mb.Wake();
            foreach (Transform child in transform.Cast<Transform>().ToList())
                child.gameObject.Wake();
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            if (c is MonoBehaviour mb)
            {
                mb.Register();
                if (activeInHierarchy) mb.Wake();
            }
            return c;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component { }

    public class MonoBehaviour : Behaviour
    {
        internal static List<MonoBehaviour> live = new List<MonoBehaviour>();
        bool awoken, started;

        internal void Register()
        {
            awoken = started = false;
            live.Add(this);
        }

        internal void Wake()
        {
            if (awoken) return;
            awoken = true;
            Call("Awake");
        }

        internal void Call(string method)
        {
            for (Type t = GetType(); t != null; t = t.BaseType)
            {
                MethodInfo m = t.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, Type.EmptyTypes);
                if (m != null)
                {
                    m.Invoke(this, null);
                    return;
                }
            }
        }

        /// <summary>Not engine API: the host calls this to run one frame (Start once, then Update) of every active behaviour.</summary>
        public static void RunFrame(float deltaTime)
        {
            Time.deltaTime = deltaTime * Time.timeScale;
            foreach (MonoBehaviour mb in live.ToList())
            {
                if (!mb || !mb.gameObject.activeInHierarchy) continue;
                if (!mb.started)
                {
                    mb.started = true;
                    mb.Call("Start");
                }
                mb.Call("Update");
            }
        }
    }

    public class Transform : Component, IEnumerable
    {
        List<Transform> children = new List<Transform>();
        public Transform parent { get; private set; }
        public Vector3 position;
        public Vector3 localPosition;

        /// <summary>
        /// worldPositionStays is ignored and no position is recomputed, unlike Unity, which keeps
        /// the world position when the flag is true.
        /// </summary>
        public void SetParent(Transform parent, bool worldPositionStays = true)
        {
            this.parent?.children.Remove(this);
            this.parent = parent;
            parent?.children.Add(this);
        }

        /// <summary>
        /// Only a direct child with exactly that name matches, whereas Unity's Find also accepts
        /// paths separated by slashes.
        /// </summary>
        public Transform Find(string name) => children.Find(c => c.gameObject.name == name);
        public Transform FindChild(string name) => Find(name);
        public IEnumerator GetEnumerator() => children.GetEnumerator();
    }

    public class RectTransform : Component
    {
        public Vector2 sizeDelta;
    }

    public record struct Vector2(float x, float y);
    public record struct Vector3(float x, float y, float z);
    public record struct Color(float r, float g, float b, float a);

    public class Sprite : Object { }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
    }

    /// <summary>Keeps the state last played.</summary>
    public class Animator : Behaviour
    {
        public string state;
        public void Play(string stateName) => Play(stateName, -1, 0f);
        public void Play(string stateName, int layer, float normalizedTime) => state = stateName;
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        /// <summary>
        /// No sound is played here, unlike Unity's AudioSource.
        /// </summary>
        public void Play() { }
        public void Stop() { }
    }

    public static class Resources
    {
        static Dictionary<string, Object> prefabs = new Dictionary<string, Object>();

        /// <summary>Not engine API: the host registers the prefabs it built under the paths the scripts load.</summary>
        public static void Register(string path, Object prefab) => prefabs[path] = prefab;

        public static Object Load(string path) => prefabs.GetValueOrDefault(path);

        /// <summary>One sprite per file in the output's Resources/path folder, named after the file.</summary>
        public static T[] LoadAll<T>(string path) where T : Object, new()
        {
            string dir = Path.Combine(AppContext.BaseDirectory, "Resources", path);
            return Directory.Exists(dir)
                ? Directory.GetFiles(dir).OrderBy(f => f).Select(f => new T { name = Path.GetFileNameWithoutExtension(f) }).ToArray()
                : new T[0];
        }
    }

    public static class Time
    {
        public static float deltaTime;
        public static float timeScale = 1f;
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, int> ints = new Dictionary<string, int>();
        public static void SetInt(string key, int value) => ints[key] = value;
        /// <summary>
        /// Values live only in memory for the run, whereas Unity's PlayerPrefs are saved to disk.
        /// </summary>
        public static int GetInt(string key, int defaultValue = 0) => ints.GetValueOrDefault(key, defaultValue);
    }

    public static class SystemInfo
    {
        /// <summary>
        /// Returns the machine name rather than Unity's device identifier.
        /// </summary>
        public static string deviceUniqueIdentifier => Environment.MachineName;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Random
    {
        static System.Random random = new System.Random();
        public static int Range(int min, int max) => random.Next(min, max);
    }
}
