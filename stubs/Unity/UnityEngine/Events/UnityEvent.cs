// Stand-in for UnityEngine.Events: UnityAction delegates and UnityEvent, a list of listeners
// called in the order they were added.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public delegate void UnityAction<T0>(T0 arg0);

    public abstract class UnityEventBase
    {
        private readonly List<Delegate> _listeners = new List<Delegate>();

        protected void AddCall(Delegate call)
        {
            _listeners.Add(call);
        }

        /// <summary>
        /// Removes every listener equal to the call (same method on the same target).
        /// </summary>
        protected void RemoveCall(Delegate call)
        {
            _listeners.RemoveAll(d => d.Equals(call));
        }

        public void RemoveAllListeners()
        {
            _listeners.Clear();
        }

        /// <summary>
        /// The listeners at the time of the call: those added while it runs wait for the next one.
        /// </summary>
        protected Delegate[] Calls()
        {
            return _listeners.ToArray();
        }
    }

    [Serializable]
    public class UnityEvent : UnityEventBase
    {
        public void AddListener(UnityAction call)
        {
            AddCall(call);
        }

        public void RemoveListener(UnityAction call)
        {
            RemoveCall(call);
        }

        public void Invoke()
        {
            foreach (UnityAction call in Calls())
                call();
        }
    }

    [Serializable]
    public class UnityEvent<T0> : UnityEventBase
    {
        public void AddListener(UnityAction<T0> call)
        {
            AddCall(call);
        }

        public void RemoveListener(UnityAction<T0> call)
        {
            RemoveCall(call);
        }

        public void Invoke(T0 arg0)
        {
            foreach (UnityAction<T0> call in Calls())
                call(arg0);
        }
    }
}
