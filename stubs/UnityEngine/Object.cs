// Stand-in for the Unity engine's object model, written from the game's calls: scene objects
// (GameObject), their components, the Transform hierarchy, and the lifecycle calls Unity makes on
// scripts (Awake, OnEnable, OnDisable, Start, Update, OnDestroy). Not the engine's code.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }

        /// <summary>
        /// Removes a component, or a game object with its children, at once: OnDisable and
        /// OnDestroy run on the scripts that had them coming.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj is GameObject gameObject)
            {
                foreach (Transform child in gameObject.transform.children.ToArray())
                {
                    Destroy(child.gameObject);
                }
                foreach (Component component in gameObject.components.ToArray())
                {
                    Destroy(component);
                }
                gameObject.transform.Detach();
            }
            else if (obj is Component component)
            {
                component.gameObject.components.Remove(component);
                (component as MonoBehaviour)?.Remove();
            }
        }

        /// <summary>
        /// Builds a copy of a prefab under parent; every object, component and field exists before
        /// the first Awake runs.
        /// </summary>
        public static GameObject Instantiate(GameObject original, Transform parent)
        {
            return Prefab.Build(original, parent);
        }
    }

    public class GameObject : Object
    {
        /// <summary>
        /// The scene's root objects, in the order they came.
        /// </summary>
        internal static readonly List<GameObject> Roots = new List<GameObject>();

        internal readonly List<Component> components = new List<Component>();

        /// <summary>
        /// The text of the prefab this asset was loaded from; such an asset is not in the scene.
        /// </summary>
        internal string[] PrefabLines;

        private bool active = true;

        public GameObject(string name) : this(name, true)
        {
        }

        internal GameObject(string name, bool inScene)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            if (inScene)
            {
                Roots.Add(this);
            }
        }

        public Transform transform { get; }

        public bool activeSelf => active;

        public bool activeInHierarchy =>
            active && (transform.parent != null ? transform.parent.gameObject.activeInHierarchy : Roots.Contains(this));

        public void SetActive(bool value)
        {
            active = value;
            Sync();
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type componentType)
        {
            Component component = (Component)Activator.CreateInstance(componentType, true);
            component.gameObject = this;
            components.Add(component);
            (component as MonoBehaviour)?.Sync();
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        /// <summary>
        /// Brings the scripts of this object and its children in line with whether they are now
        /// active in the scene.
        /// </summary>
        internal void Sync()
        {
            foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToArray())
            {
                behaviour.Sync();
            }
            foreach (Transform child in transform.children.ToArray())
            {
                child.gameObject.Sync();
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Behaviour : Component
    {
    }

    public class MonoBehaviour : Behaviour
    {
        /// <summary>
        /// Every script that has woken and is not destroyed, in the order they woke.
        /// </summary>
        internal static readonly List<MonoBehaviour> Live = new List<MonoBehaviour>();

        private static readonly Dictionary<(Type, string), MethodInfo> Methods = new Dictionary<(Type, string), MethodInfo>();

        private bool awoken;
        internal bool isEnabled;
        internal bool started;

        /// <summary>
        /// Coroutines are not run by this stand-in, so there is none to stop.
        /// </summary>
        public void StopCoroutine(Coroutine routine)
        {
        }

        internal void Sync()
        {
            bool live = gameObject.activeInHierarchy;
            if (live && !awoken)
            {
                awoken = true;
                Live.Add(this);
                Call("Awake");
            }
            if (live != isEnabled && awoken)
            {
                isEnabled = live;
                Call(live ? "OnEnable" : "OnDisable");
            }
        }

        internal void Remove()
        {
            if (isEnabled)
            {
                isEnabled = false;
                Call("OnDisable");
            }
            if (Live.Remove(this))
            {
                Call("OnDestroy");
            }
        }

        /// <summary>
        /// Calls a lifecycle method the way Unity finds it: by name, public or private, declared on
        /// the script's class or on one it derives from.
        /// </summary>
        internal void Call(string methodName)
        {
            MethodInfo method;
            if (!Methods.TryGetValue((GetType(), methodName), out method))
            {
                for (Type type = GetType(); method == null && type != typeof(MonoBehaviour); type = type.BaseType)
                {
                    method = type.GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                }
                Methods[(GetType(), methodName)] = method;
            }
            method?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
        }
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();

        public Transform parent { get; private set; }

        public void SetParent(Transform newParent)
        {
            Detach();
            parent = newParent;
            if (newParent != null)
            {
                newParent.children.Add(this);
            }
            else
            {
                GameObject.Roots.Add(gameObject);
            }
            gameObject.Sync();
        }

        /// <summary>
        /// Finds a child, active or not, by its name or by a path of names such as "A/B".
        /// </summary>
        public Transform Find(string path)
        {
            Transform found = this;
            foreach (string childName in path.Split('/'))
            {
                found = found.children.Find(child => child.gameObject.name == childName);
                if (found == null)
                {
                    return null;
                }
            }
            return found;
        }

        internal void Detach()
        {
            if (parent != null)
            {
                parent.children.Remove(this);
            }
            else
            {
                GameObject.Roots.Remove(gameObject);
            }
            parent = null;
        }
    }
}
