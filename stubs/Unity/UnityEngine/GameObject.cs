// Stand-in for UnityEngine.GameObject: a named object holding components, with a Transform first.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Keeps a list of each object's components with its Transform (or the RectTransform that
    /// replaced it) first, records every object made in a shared list, and passes activation
    /// changes and each added component to Headless.Lifecycle; on authored objects, lookups make
    /// the components they do not find.
    /// </summary>
    public sealed class GameObject : Object
    {
        /// <summary>
        /// Every GameObject not destroyed, in the order they were made.
        /// </summary>
        internal static readonly List<GameObject> all = new List<GameObject>();

        internal readonly List<Component> components = new List<Component>();
        private bool _activeSelf = true;
        internal bool keptOnLoad;

        /// <summary>
        /// Made as Unity makes objects from scene and prefab files: see Headless.Authoring.
        /// </summary>
        internal bool authored;

        /// <summary>
        /// A prefab asset: outside the scene, its scripts do not run (only its clones' do).
        /// </summary>
        internal bool prefabAsset;

        internal bool isPrefabAsset
        {
            get
            {
                for (var t = transform; t != null; t = t.parent)
                    if (t.gameObject.prefabAsset)
                        return true;
                return false;
            }
        }

        /// <summary>
        /// The scene the object was made in.
        /// </summary>
        internal readonly string scene = SceneManagement.SceneManager.activeScene;

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name)
        {
            this.name = name;
            var t = new Transform();
            t.gameObject = this;
            components.Add(t);
            all.Add(this);
        }

        public GameObject(string name, params Type[] components) : this(name)
        {
            foreach (var type in components)
                AddComponent(type);
        }

        public Transform transform
        {
            get { return (Transform)components[0]; }
        }

        public GameObject gameObject
        {
            get { return this; }
        }

        public bool activeSelf
        {
            get { return _activeSelf; }
        }

        public bool activeInHierarchy
        {
            get
            {
                var parent = transform.parent;
                return _activeSelf && (parent == null || parent.gameObject.activeInHierarchy);
            }
        }

        public void SetActive(bool value)
        {
            if (_activeSelf == value)
                return;
            bool wasActive = activeInHierarchy;
            _activeSelf = value;
            bool isActive = activeInHierarchy;
            if (isActive && !wasActive)
                Headless.Lifecycle.Activated(this);
            else if (wasActive && !isActive)
                Headless.Lifecycle.Deactivated(this);
        }

        /// <summary>
        /// Adds the component after those its [RequireComponent] names. A RectTransform takes the
        /// place of the Transform, with its parent, children, position, rotation and scale.
        /// </summary>
        public Component AddComponent(Type type)
        {
            if (typeof(Transform).IsAssignableFrom(type))
                return type.IsInstanceOfType(transform) ? transform : ReplaceTransform(type);
            foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (FindComponent(required.m_Type0) == null)
                    AddComponent(required.m_Type0);
            var component = (Component)Activator.CreateInstance(type, true);
            component.gameObject = this;
            components.Add(component);
            if (authored)
                Headless.Authoring.Fill(component);
            Headless.Lifecycle.Added(component);
            return component;
        }

        private Transform ReplaceTransform(Type type)
        {
            var old = transform;
            var t = (Transform)Activator.CreateInstance(type);
            t.gameObject = this;
            t.localPosition = old.localPosition;
            t.localRotation = old.localRotation;
            t.localScale = old.localScale;
            t.SwapInFor(old);
            components[0] = t;
            old.destroyed = true;
            return t;
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        internal Component FindComponent(Type type)
        {
            foreach (var component in components)
            {
                if (!ReferenceEquals(component, null) && type.IsInstanceOfType(component))
                    return component;
            }
            return null;
        }

        /// <summary>
        /// On an authored object a missing concrete component is added, as its prefab would have
        /// held it.
        /// </summary>
        public Component GetComponent(Type type)
        {
            var found = FindComponent(type);
            // Unlike Unity, where GetComponent returns null when the object lacks that component,
            // an authored object here is given a new one of any concrete component type, through
            // AddComponent, so its required components and Headless.Lifecycle.Added follow too.
            if (found == null && authored && typeof(Component).IsAssignableFrom(type) && !type.IsAbstract && !type.IsInterface)
                found = AddComponent(type);
            return found;
        }

        public T GetComponent<T>()
        {
            object found = GetComponent(typeof(T));
            return found == null ? default(T) : (T)found;
        }

        public T[] GetComponents<T>()
        {
            var found = new List<T>();
            foreach (var component in components)
                if (component is T)
                    found.Add((T)(object)component);
            return found.ToArray();
        }

        /// <summary>
        /// The first T on this object or below it, depth first; inactive objects are skipped
        /// unless includeInactive.
        /// </summary>
        public T GetComponentInChildren<T>(bool includeInactive = false)
        {
            var found = new List<T>();
            Collect(found, includeInactive, true);
            return found.Count == 0 ? default(T) : found[0];
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            var found = new List<T>();
            Collect(found, includeInactive, false);
            return found.ToArray();
        }

        public void GetComponentsInChildren<T>(List<T> results)
        {
            results.Clear();
            Collect(results, false, false);
        }

        private bool Collect<T>(List<T> found, bool includeInactive, bool firstOnly)
        {
            if (!includeInactive && !activeInHierarchy)
                return false;
            foreach (var component in components)
            {
                if (component is T)
                {
                    found.Add((T)(object)component);
                    if (firstOnly)
                        return true;
                }
            }
            foreach (var child in transform.children.ToArray())
                if (child.gameObject.Collect(found, includeInactive, firstOnly))
                    return true;
            return false;
        }
    }
}
