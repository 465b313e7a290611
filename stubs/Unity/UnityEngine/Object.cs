// Stand-in for UnityEngine.Object: the base of engine objects, with a name, an instance id and
// Unity's rule that a destroyed object compares equal to null; Instantiate, Destroy and the search
// for live objects.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        private static int _lastInstanceId;
        private readonly int _instanceId = ++_lastInstanceId;
        internal bool destroyed;

        public virtual string name { get; set; }

        public int GetInstanceID()
        {
            return _instanceId;
        }

        private static bool IsNull(Object o)
        {
            return ReferenceEquals(o, null) || o.destroyed;
        }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = IsNull(a), bNull = IsNull(b);
            if (aNull || bNull)
                return aNull && bNull;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public static implicit operator bool(Object o)
        {
            return !IsNull(o);
        }

        public override bool Equals(object other)
        {
            if (other == null)
                return IsNull(this);
            var o = other as Object;
            return !ReferenceEquals(o, null) && this == o;
        }

        public override int GetHashCode()
        {
            return _instanceId;
        }

        public override string ToString()
        {
            return name + " (" + GetType().FullName + ")";
        }

        /// <summary>
        /// Objects whose Destroy was asked with a delay, with the Time.time when it is due. The
        /// frame loop destroys them.
        /// </summary>
        internal static readonly List<KeyValuePair<Object, float>> delayedDestroys = new List<KeyValuePair<Object, float>>();

        /// <summary>
        /// Objects to destroy at the end of this frame.
        /// </summary>
        internal static readonly List<Object> pendingDestroys = new List<Object>();

        /// <summary>
        /// As in Unity, the object goes at the end of the frame (or once t seconds have passed).
        /// </summary>
        public static void Destroy(Object obj, float t = 0f)
        {
            if (ReferenceEquals(obj, null))
                return;
            if (t > 0f)
                delayedDestroys.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
            else if (!pendingDestroys.Contains(obj))
                pendingDestroys.Add(obj);
        }

        public static void DestroyImmediate(Object obj)
        {
            if (!ReferenceEquals(obj, null))
                DestroyNow(obj);
        }

        /// <summary>
        /// Marks the object destroyed: a GameObject with its components and children (and leaves its
        /// parent), a component is taken off its GameObject. A Transform goes only with its object.
        /// </summary>
        internal static void DestroyNow(Object obj)
        {
            if (obj.destroyed)
                return;
            var gameObject = obj as GameObject;
            if (gameObject != null)
            {
                if (gameObject.activeInHierarchy)
                    Headless.Lifecycle.Deactivated(gameObject);
                foreach (var child in gameObject.transform.children.ToArray())
                    DestroyNow(child.gameObject);
                gameObject.transform.SetParent(null, false);
                foreach (var component in gameObject.components.ToArray())
                    DestroyComponent(component);
                GameObject.all.Remove(gameObject);
            }
            else if (obj is Component)
            {
                if (obj is Transform)
                    return;
                ((Component)obj).gameObject.components.Remove((Component)obj);
                DestroyComponent((Component)obj);
            }
            obj.destroyed = true;
        }

        private static void DestroyComponent(Component component)
        {
            Headless.Lifecycle.Destroyed(component);
            component.destroyed = true;
        }

        /// <summary>
        /// Keeps the object's root when a scene is loaded.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
            var component = target as Component;
            var gameObject = component != null ? component.gameObject : target as GameObject;
            if (gameObject != null)
                gameObject.transform.root.gameObject.keptOnLoad = true;
        }

        /// <summary>
        /// The first component of type T on an active GameObject.
        /// </summary>
        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (var gameObject in GameObject.all.ToArray())
            {
                if (!gameObject.activeInHierarchy || gameObject.isPrefabAsset)
                    continue;
                if (gameObject is T)
                    return (T)(Object)gameObject;
                var found = gameObject.FindComponent(typeof(T)) as T;
                if (found != null)
                    return found;
            }
            return null;
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            return Instantiate(original, null);
        }

        /// <summary>
        /// A copy of the original. A GameObject (or a component's GameObject) is copied with its
        /// children and their components; references into the copied tree point at the copies.
        /// The copy keeps its local position under the given parent.
        /// </summary>
        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            var component = original as Component;
            var source = component != null ? component.gameObject : original as GameObject;
            var clones = new Dictionary<Object, Object>();
            if (source == null)
            {
                var copy = (Object)Activator.CreateInstance(original.GetType(), true);
                CopyFields(original, copy, clones);
                copy.name = original.name + "(Clone)";
                return (T)copy;
            }
            var root = CloneTree(source, clones);
            foreach (var pair in clones)
                if (!(pair.Key is GameObject))
                    CopyFields(pair.Key, pair.Value, clones);
            root.name = source.name + "(Clone)";
            if (parent != null)
                root.transform.SetParent(parent, false);
            Headless.Lifecycle.Activated(root);
            return (T)clones[original];
        }

        private static GameObject CloneTree(GameObject source, Dictionary<Object, Object> clones)
        {
            var clone = new GameObject(source.name);
            clone.SetActive(source.activeSelf);
            clone.authored = source.authored;
            if (source.transform is RectTransform)
                clone.AddComponent<RectTransform>();
            clones[source] = clone;
            clones[source.transform] = clone.transform;
            foreach (var component in source.components)
            {
                if (component is Transform)
                    continue;
                var copy = (Component)Activator.CreateInstance(component.GetType(), true);
                copy.gameObject = clone;
                clone.components.Add(copy);
                clones[component] = copy;
            }
            foreach (var child in source.transform.children)
                CloneTree(child.gameObject, clones).transform.SetParent(clone.transform, false);
            return clone;
        }

        /// <summary>
        /// Copies what Unity would serialize: every field the engine's own types keep, the public and
        /// [SerializeField] fields of the game's types. Events keep the copy's own (empty) listeners;
        /// arrays and lists are new ones.
        /// </summary>
        private static void CopyFields(Object from, Object to, Dictionary<Object, Object> clones)
        {
            var engine = typeof(Object).Assembly;
            for (var type = from.GetType(); type != typeof(Component) && type != typeof(Object); type = type.BaseType)
            {
                foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (field.IsInitOnly || field.IsDefined(typeof(NonSerializedAttribute), false) || typeof(Events.UnityEventBase).IsAssignableFrom(field.FieldType))
                        continue;
                    if (type.Assembly != engine && !field.IsPublic && !field.IsDefined(typeof(SerializeField), true))
                        continue;
                    field.SetValue(to, Remap(field.GetValue(from), clones));
                }
            }
        }

        private static object Remap(object value, Dictionary<Object, Object> clones)
        {
            Object clone;
            var obj = value as Object;
            if (!ReferenceEquals(obj, null))
                return clones.TryGetValue(obj, out clone) ? clone : value;
            var array = value as Array;
            if (array != null)
            {
                var copy = (Array)array.Clone();
                for (int i = 0; i < copy.Length; i++)
                    copy.SetValue(Remap(copy.GetValue(i), clones), i);
                return copy;
            }
            var list = value as IList;
            if (list != null && value.GetType().IsGenericType && value.GetType().GetGenericTypeDefinition() == typeof(List<>))
            {
                var copy = (IList)Activator.CreateInstance(value.GetType());
                foreach (var item in list)
                    copy.Add(Remap(item, clones));
                return copy;
            }
            return value;
        }
    }
}
