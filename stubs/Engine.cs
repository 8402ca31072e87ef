// Stand-in for the Unity engine (not Unity itself): objects, components, the lifecycle calls,
// frames, keys, Random, Time and Application, only as far as the scripts in src/ and the example use them.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject gameObject = target as GameObject ?? ((Component)target).gameObject;
            gameObject.kept = true;
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public Transform transform;
        internal bool kept;
        internal bool left;
        bool active = true;
        readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public GameObject gameObject => this;
        public bool activeSelf => active;

        /// <summary>
        /// Deactivating calls no OnDisable in this stub, unlike Unity, which calls OnDisable on the
        /// object's enabled behaviours.
        /// </summary>
        public void SetActive(bool value)
        {
            if (value == active)
                return;
            active = value;
            if (value)
                foreach (MonoBehaviour behaviour in GetComponents<MonoBehaviour>())
                    Engine.Call(behaviour, "OnEnable");
        }

        /// <summary>Adding a RectTransform replaces the object's Transform, as UI objects have.</summary>
        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            if (component is Transform replacement && transform != null)
            {
                components.Remove(transform);
                transform = replacement;
            }
            components.Add(component);
            if (component is MonoBehaviour)
            {
                Engine.Call(component, "Awake");
                if (active)
                    Engine.Call(component, "OnEnable");
            }
            return component;
        }

        public T GetComponent<T>()
        {
            foreach (Component component in components)
                if (component is T found)
                    return found;
            return default;
        }

        public T[] GetComponents<T>()
        {
            List<T> found = new List<T>();
            foreach (Component component in components)
                if (component is T match)
                    found.Add(match);
            return found.ToArray();
        }

        /// <summary>
        /// A tag that no object carries gives null here; Unity also throws for a tag that is not
        /// defined in the project, which this stub never checks.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag)
        {
            foreach (GameObject gameObject in Engine.objects)
                if (gameObject.active && gameObject.tag == tag)
                    return gameObject;
            return null;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component
    {
        internal bool started;
    }

    public class Transform : Component
    {
        public Vector3 position;
        // The stand-in has no parents, so an object's local position is its position.
        public Vector3 localPosition { get => position; set => position = value; }
    }

    public class RectTransform : Transform
    {
        public Vector2 pivot = new Vector2(0.5f, 0.5f);
    }

    /// <summary>What the host drives: the live objects, the keys of the coming frame and the frames themselves.</summary>
    public static class Engine
    {
        public static readonly List<GameObject> objects = new List<GameObject>();
        internal static HashSet<KeyCode> keysDown = new HashSet<KeyCode>(), keysUp = new HashSet<KeyCode>();
        static HashSet<KeyCode> nextDown = new HashSet<KeyCode>(), nextUp = new HashSet<KeyCode>();

        public static void KeyDown(KeyCode key) => nextDown.Add(key);
        public static void KeyUp(KeyCode key) => nextUp.Add(key);

        /// <summary>Runs one frame: Start once before a behaviour's first Update, then Update, on every live active object.</summary>
        public static void Frame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            (keysDown, nextDown) = (nextDown, keysDown);
            (keysUp, nextUp) = (nextUp, keysUp);
            List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
            foreach (GameObject gameObject in objects.ToArray())
                if (gameObject.activeSelf)
                    behaviours.AddRange(gameObject.GetComponents<MonoBehaviour>());
            foreach (MonoBehaviour behaviour in behaviours)
                if (Runs(behaviour) && !behaviour.started)
                {
                    behaviour.started = true;
                    Call(behaviour, "Start");
                }
            foreach (MonoBehaviour behaviour in behaviours)
                if (Runs(behaviour))
                    Call(behaviour, "Update");
            keysDown.Clear();
            keysUp.Clear();
        }

        static bool Runs(MonoBehaviour behaviour) => behaviour.gameObject.activeSelf && !behaviour.gameObject.left;

        /// <summary>
        /// An exception from a script method is rethrown here and ends the run, unlike Unity, which
        /// logs it and goes on with the other scripts.
        /// </summary>
        internal static void Call(object target, string method)
        {
            MethodInfo info = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
            try
            {
                info?.Invoke(target, null);
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
        }
    }

    public enum KeyCode
    {
        None, Tab, CapsLock, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5
    }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) => Engine.keysDown.Contains(key);
        public static bool GetKeyUp(KeyCode key) => Engine.keysUp.Contains(key);
    }

    public static class Random
    {
        static System.Random generator = new System.Random();

        public static void InitState(int seed) => generator = new System.Random(seed);

        public static int Range(int minInclusive, int maxExclusive)
        {
            return maxExclusive <= minInclusive ? minInclusive : generator.Next(minInclusive, maxExclusive);
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
    }

    public static class Application
    {
        public static event Action quitting;
        /// <summary>
        /// This stub only raises quitting, unlike Unity, which also closes the application.
        /// </summary>
        public static void Quit() => quitting?.Invoke();
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HeaderAttribute : Attribute
    {
        public readonly string header;
        public HeaderAttribute(string header) => this.header = header;
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }
}
