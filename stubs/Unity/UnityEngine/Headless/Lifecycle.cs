// Stand-in for the Unity player's script life cycle: calls the Unity messages of MonoBehaviours
// (Awake, OnEnable, Start, Update, LateUpdate, FixedUpdate, OnDisable, OnDestroy) in Unity's order.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine.Headless
{
    internal static class Lifecycle
    {
        /// <summary>
        /// Every MonoBehaviour that has been awoken and not destroyed, in the order they woke.
        /// </summary>
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();

        private static readonly Dictionary<KeyValuePair<Type, string>, MethodInfo> _methods = new Dictionary<KeyValuePair<Type, string>, MethodInfo>();

        private static MethodInfo Find(Type type, string message)
        {
            var key = new KeyValuePair<Type, string>(type, message);
            MethodInfo method;
            if (_methods.TryGetValue(key, out method))
                return method;
            for (var t = type; method == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                method = t.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
            _methods[key] = method;
            return method;
        }

        /// <summary>
        /// Calls the message if the script has it. An exception is logged, as Unity does, and the
        /// player goes on.
        /// </summary>
        internal static object Send(MonoBehaviour behaviour, string message)
        {
            var method = Find(behaviour.GetType(), message);
            if (method == null)
                return null;
            try
            {
                return method.Invoke(behaviour, null);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
                return null;
            }
        }

        internal static bool Has(MonoBehaviour behaviour, string message)
        {
            return Find(behaviour.GetType(), message) != null;
        }

        private static bool IsLive(GameObject gameObject)
        {
            return !gameObject.destroyed && !gameObject.isPrefabAsset && gameObject.activeInHierarchy;
        }

        /// <summary>
        /// A component was added: on an active object a script wakes and is enabled at once.
        /// </summary>
        internal static void Added(Component component)
        {
            var behaviour = component as MonoBehaviour;
            if (behaviour != null && IsLive(component.gameObject))
                Wake(behaviour);
        }

        private static void Wake(MonoBehaviour behaviour)
        {
            if (!behaviour.awoken)
            {
                behaviour.awoken = true;
                behaviours.Add(behaviour);
                Send(behaviour, "Awake");
            }
            if (behaviour.enabled && !behaviour.enabledState && !behaviour.destroyed && behaviour.gameObject.activeInHierarchy)
            {
                behaviour.enabledState = true;
                Send(behaviour, "OnEnable");
            }
        }

        private static void Sleep(MonoBehaviour behaviour)
        {
            if (behaviour.enabledState)
            {
                behaviour.enabledState = false;
                Send(behaviour, "OnDisable");
            }
        }

        /// <summary>
        /// The object became active in the hierarchy: its scripts and those of its active children
        /// wake and are enabled.
        /// </summary>
        internal static void Activated(GameObject gameObject)
        {
            if (!IsLive(gameObject))
                return;
            foreach (var component in gameObject.components.ToArray())
            {
                var behaviour = component as MonoBehaviour;
                if (behaviour != null && !behaviour.destroyed)
                    Wake(behaviour);
            }
            foreach (var child in gameObject.transform.children.ToArray())
                if (child.gameObject.activeSelf)
                    Activated(child.gameObject);
        }

        /// <summary>
        /// The object stopped being active in the hierarchy: its enabled scripts are disabled and
        /// their coroutines stop.
        /// </summary>
        internal static void Deactivated(GameObject gameObject)
        {
            foreach (var component in gameObject.components.ToArray())
            {
                var behaviour = component as MonoBehaviour;
                if (behaviour != null)
                {
                    Sleep(behaviour);
                    Coroutine.StopAll(behaviour);
                }
            }
            foreach (var child in gameObject.transform.children.ToArray())
                if (child.gameObject.activeSelf)
                    Deactivated(child.gameObject);
        }

        internal static void EnabledChanged(Behaviour behaviour)
        {
            var script = behaviour as MonoBehaviour;
            if (script == null || !script.awoken || !IsLive(script.gameObject))
                return;
            if (behaviour.enabled)
                Wake(script);
            else
                Sleep(script);
        }

        /// <summary>
        /// A destroyed script is disabled, then told OnDestroy if it had woken.
        /// </summary>
        internal static void Destroyed(Component component)
        {
            var behaviour = component as MonoBehaviour;
            if (behaviour == null)
                return;
            Sleep(behaviour);
            Coroutine.StopAll(behaviour);
            if (behaviour.awoken)
            {
                Send(behaviour, "OnDestroy");
                behaviours.Remove(behaviour);
            }
        }

        private static bool Runs(MonoBehaviour behaviour)
        {
            return behaviour.enabledState && !behaviour.destroyed;
        }

        /// <summary>
        /// Start runs once, before the first Update, for each enabled script. A Start that is a
        /// coroutine runs as one.
        /// </summary>
        internal static void StartPending()
        {
            foreach (var behaviour in behaviours.ToArray())
            {
                if (behaviour.started || !Runs(behaviour))
                    continue;
                behaviour.started = true;
                var routine = Send(behaviour, "Start") as IEnumerator;
                if (routine != null)
                    behaviour.StartCoroutine(routine);
            }
        }

        internal static void SendToRunning(string message)
        {
            foreach (var behaviour in behaviours.ToArray())
                if (behaviour.started && Runs(behaviour) && Has(behaviour, message))
                    Send(behaviour, message);
        }

        internal static void SendToAll(string message)
        {
            foreach (var behaviour in behaviours.ToArray())
                if (!behaviour.destroyed && Has(behaviour, message))
                    Send(behaviour, message);
        }
    }
}
