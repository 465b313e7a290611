// Stand-in for UnityEngine.Component, Behaviour and MonoBehaviour: parts of a GameObject.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Component : Object
    {
        private GameObject _gameObject;

        public GameObject gameObject
        {
            get { return _gameObject; }
            internal set { _gameObject = value; }
        }

        public Transform transform
        {
            get { return _gameObject.transform; }
        }

        /// <summary>
        /// A component's name is its GameObject's.
        /// </summary>
        public override string name
        {
            // A component with no GameObject keeps its own name here; in Unity every component has
            // a GameObject.
            get { return _gameObject != null ? _gameObject.name : base.name; }
            set
            {
                if (_gameObject != null)
                    _gameObject.name = value;
                else
                    base.name = value;
            }
        }

        public T GetComponent<T>()
        {
            return _gameObject.GetComponent<T>();
        }

        public Component GetComponent(Type type)
        {
            return _gameObject.GetComponent(type);
        }

        public T[] GetComponents<T>()
        {
            return _gameObject.GetComponents<T>();
        }

        public T GetComponentInChildren<T>()
        {
            return _gameObject.GetComponentInChildren<T>();
        }

        public T[] GetComponentsInChildren<T>()
        {
            return _gameObject.GetComponentsInChildren<T>();
        }

        public void GetComponentsInChildren<T>(List<T> results)
        {
            _gameObject.GetComponentsInChildren(results);
        }
    }

    public class Behaviour : Component
    {
        private bool _enabled = true;

        public bool enabled
        {
            get { return _enabled; }
            set
            {
                if (_enabled == value)
                    return;
                _enabled = value;
                Headless.Lifecycle.EnabledChanged(this);
            }
        }

        public bool isActiveAndEnabled
        {
            get { return enabled && gameObject.activeInHierarchy; }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        // The life cycle's state is each object's own: Instantiate does not copy it.
        [NonSerialized] internal bool awoken;
        [NonSerialized] internal bool enabledState;
        [NonSerialized] internal bool started;

        public static void print(object message)
        {
            Debug.Log(message);
        }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return Coroutine.Start(this, routine);
        }

        public void StopCoroutine(Coroutine routine)
        {
            if (routine != null)
                routine.Stop();
        }

        public void StopCoroutine(IEnumerator routine)
        {
            Coroutine.Stop(this, routine);
        }

        public void StopAllCoroutines()
        {
            Coroutine.StopAll(this);
        }
    }
}
