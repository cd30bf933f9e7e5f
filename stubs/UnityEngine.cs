// Stand-in for the Unity engine (UnityEngine): not the engine, only the members that src/ calls,
// and the engine's part that calls the scripts: AddComponent sends Awake at once, and
// Engine.PlayFrame plays one frame (Start, then Update, then LateUpdate).
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        /// <summary>
        /// Empty in this stub; in Unity the target survives the loading of a new scene, which here
        /// has nothing to survive, since LoadLevel destroys nothing.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        public static void print(object message)
        {
            Debug.Log(message);
        }

        // Calls the script's message (Awake, Start, Update, LateUpdate) when it has one, private or not.
        internal void SendMessage(string methodName)
        {
            MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method != null)
            {
                method.Invoke(this, null);
            }
        }
    }

    public class GameObject : Object
    {
        readonly List<Component> components = new List<Component>();

        public bool activeSelf { get; private set; } = true;

        /// <summary>
        /// Only records the flag in this stub: Engine.PlayFrame still updates the object's
        /// behaviours, unlike Unity, which stops calling Update on an inactive object.
        /// </summary>
        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            if (component is MonoBehaviour behaviour)
            {
                Engine.behaviours.Add(behaviour);
                behaviour.SendMessage("Awake");
            }
            return component;
        }

        public T GetComponent<T>() where T : Component
        {
            foreach (Component component in components)
            {
                if (component is T found)
                {
                    return found;
                }
            }
            return null;
        }
    }

    /// <summary>
    /// The engine's loop, which Unity has inside and this stand-in hands to its caller.
    /// </summary>
    public static class Engine
    {
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();

        public static void PlayFrame(float deltaTime, params KeyCode[] keysDown)
        {
            Time.deltaTime = deltaTime;
            Input.keysDown = keysDown;
            MonoBehaviour[] frame = behaviours.ToArray();
            foreach (MonoBehaviour behaviour in frame)
            {
                if (!behaviour.started)
                {
                    behaviour.started = true;
                    behaviour.SendMessage("Start");
                }
            }
            foreach (MonoBehaviour behaviour in frame)
            {
                behaviour.SendMessage("Update");
            }
            foreach (MonoBehaviour behaviour in frame)
            {
                behaviour.SendMessage("LateUpdate");
            }
            Input.keysDown = new KeyCode[0];
        }

        // Forgets every behaviour and the scene asked for, so that a new scene starts from nothing.
        public static void Reset()
        {
            behaviours.Clear();
            Application.loadedLevelName = null;
        }
    }

    public class Renderer : Component
    {
        public Material material { get; set; } = new Material();
    }

    public class Material
    {
        readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();

        public void SetTextureOffset(string name, Vector2 value)
        {
            offsets[name] = value;
        }

        public Vector2 GetTextureOffset(string name)
        {
            return offsets.TryGetValue(name, out Vector2 value) ? value : Vector2.zero;
        }
    }

    public struct Vector2
    {
        public float x;
        public float y;

        public static Vector2 zero
        {
            get { return new Vector2(0f, 0f); }
        }

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static Vector2 operator +(Vector2 a, Vector2 b)
        {
            return new Vector2(a.x + b.x, a.y + b.y);
        }

        public static Vector2 operator *(Vector2 a, float d)
        {
            return new Vector2(a.x * d, a.y * d);
        }

        public override string ToString()
        {
            return FormattableString.Invariant($"({x:F2}, {y:F2})");
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
    }

    public enum KeyCode
    {
        Escape
    }

    public static class Input
    {
        internal static KeyCode[] keysDown = new KeyCode[0];

        public static bool GetKeyDown(KeyCode key)
        {
            return Array.IndexOf(keysDown, key) >= 0;
        }
    }

    public static class Application
    {
        static string dataPath = Path.Combine(Path.GetTempPath(), "unity-persistent-data");

        public static string loadedLevelName { get; internal set; }

        // A setting here; the folder is made when it is asked for, as the engine's always exists.
        public static string persistentDataPath
        {
            get
            {
                Directory.CreateDirectory(dataPath);
                return dataPath;
            }
            // Unity's persistentDataPath is read-only; this stub lets a caller point it at another
            // folder.
            set { dataPath = value; }
        }

        public static void LoadLevel(string name)
        {
            // Only records and logs the name in this stub, unlike Unity, which loads the scene and
            // destroys the objects of the current one.
            loadedLevelName = name;
            Debug.Log("Loading scene " + name);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogWarning(object message)
        {
            Console.WriteLine("Warning: " + message);
        }

        public static void LogError(object message)
        {
            Console.WriteLine("Error: " + message);
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }
}
