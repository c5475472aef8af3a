// Stand-in for the Unity engine: GameObject, Component, Behaviour, MonoBehaviour and Transform.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        [NonSerialized]
        internal readonly List<Component> components = new List<Component>();

        /// <summary>
        /// The scene of a root object; 0 for a prefab, which the loop never drives.
        /// </summary>
        [NonSerialized]
        internal int sceneHandle;

        private bool active = true;

        /// <summary>
        /// A Transform type among the components replaces the plain Transform, as RectTransform does.
        /// </summary>
        public GameObject(string name, params Type[] components)
            : this(name, SceneManagement.SceneManager.NewObjectScene(), components)
        {
        }

        internal GameObject(string name, int sceneHandle, params Type[] components)
        {
            this.name = name;
            this.sceneHandle = sceneHandle;
            var transformType = components.FirstOrDefault(t => typeof(Transform).IsAssignableFrom(t)) ?? typeof(Transform);
            this.transform = (Transform)AddComponent(transformType);
            foreach (var type in components.Where(t => t != transformType))
            {
                AddComponent(type);
            }
            PlayerLoop.objects.Add(this);
        }

        /// <summary>
        /// Stand-in only: a prefab template, outside every scene.
        /// </summary>
        internal static GameObject NewPrefab(string name)
        {
            return new GameObject(name, 0);
        }

        public Transform transform { get; private set; }

        public bool activeSelf
        {
            get { return this.active; }
        }

        public bool activeInHierarchy
        {
            get { return this.active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        /// <summary>
        /// The scene handle of this object's root.
        /// </summary>
        internal int SceneHandle
        {
            get
            {
                var root = transform;
                while (root.parent != null)
                {
                    root = root.parent;
                }
                return root.gameObject.sceneHandle;
            }
        }

        /// <summary>
        /// Deactivating stops Update and sends OnDisable to the components that went inactive.
        /// </summary>
        public void SetActive(bool value)
        {
            // Activating sends no OnEnable here, unlike Unity, which does.
            bool wasActive = activeInHierarchy;
            this.active = value;
            if (wasActive && !activeInHierarchy)
            {
                PlayerLoop.SendOnDisable(this);
            }
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        internal Component AddComponent(Type type)
        {
            // Awake waits for the next Frame here; Unity runs Awake inside AddComponent on an
            // active object.
            var component = (Component)Activator.CreateInstance(type, true);
            component.owner = this;
            // The name is copied once here. In Unity, a component's name is the GameObject's name,
            // so renaming the object later would change it.
            component.name = this.name;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public Component GetComponent(Type type)
        {
            return components.FirstOrDefault(type.IsInstanceOfType);
        }

        public T[] GetComponents<T>()
        {
            return components.OfType<T>().ToArray();
        }

        /// <summary>
        /// Depth first, on active objects only.
        /// </summary>
        public T GetComponentInChildren<T>()
        {
            if (!activeInHierarchy)
            {
                return default(T);
            }
            var own = GetComponent<T>();
            if (own != null)
            {
                return own;
            }
            foreach (var child in transform.children)
            {
                var found = child.gameObject.GetComponentInChildren<T>();
                if (found != null)
                {
                    return found;
                }
            }
            return default(T);
        }
    }

    public class Component : Object
    {
        [NonSerialized]
        internal GameObject owner;

        public GameObject gameObject
        {
            get { return this.owner; }
        }

        public Transform transform
        {
            get { return this.owner.transform; }
        }

        public T GetComponent<T>()
        {
            return this.owner.GetComponent<T>();
        }

        public T GetComponentInChildren<T>()
        {
            return this.owner.GetComponentInChildren<T>();
        }
    }

    public class Behaviour : Component
    {
        private bool isEnabled = true;

        public bool enabled
        {
            get { return this.isEnabled; }
            // Toggling sends no OnEnable or OnDisable here, unlike Unity, which sends them.
            set { this.isEnabled = value; }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        [NonSerialized]
        internal bool awoken;

        [NonSerialized]
        internal bool started;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return PlayerLoop.StartCoroutine(this, routine);
        }

        /// <summary>
        /// Calls the named method, public or private, after time seconds.
        /// </summary>
        public void Invoke(string methodName, float time)
        {
            PlayerLoop.AddInvoke(this, methodName, time);
        }
    }

    public class Transform : Component
    {
        [NonSerialized]
        private Transform parentTransform;

        [NonSerialized]
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localScale = new Vector3(1, 1, 1);

        public Transform parent
        {
            get { return this.parentTransform; }
            set { SetParent(value); }
        }

        public void SetParent(Transform newParent)
        {
            if (this.parentTransform != null)
            {
                this.parentTransform.children.Remove(this);
            }
            this.parentTransform = newParent;
            if (newParent != null)
            {
                newParent.children.Add(this);
            }
        }

        public int childCount
        {
            get { return this.children.Count; }
        }

        public Transform GetChild(int index)
        {
            return this.children[index];
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 anchorMin;
        public Vector2 anchorMax;
        public Vector2 anchoredPosition;
        public Vector2 sizeDelta;
        public Vector2 pivot;
    }
}
