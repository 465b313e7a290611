/*
 * Base for commands driven by LifeCycleManager's static per-frame events. The constructor
 * subscribes and calls OnStart. Terminate unsubscribes and invokes the completion callback.
 */
using System;

using game.utils;
using UnityEngine;

namespace game.controllers
{
    public abstract class CommandBase
    {
        private bool _isRunning;
        private Action _callback;
        
        protected abstract void OnStart();

        public CommandBase(Action callback)
        {
            _callback = callback;
            LifeCycleManager.Updated += OnUpdated;
            LifeCycleManager.LateUpdated += OnLateUpdated;
            _isRunning = true;
            // OnStart runs inside the base constructor, before any derived constructor body, so
            // fields assigned there are still unset when it runs.
            OnStart();
        }

        protected virtual void Terminate()
        {
            // The _isRunning guard means only the first call unsubscribes and fires the callback.
            if (_isRunning)
            {
                _isRunning = false;
                LifeCycleManager.Updated -= OnUpdated;
                LifeCycleManager.LateUpdated -= OnLateUpdated;
                _callback.SafeRaise();
            }
        }

        protected virtual void OnUpdated() { }

        protected virtual void OnLateUpdated() { }
    }

    public class LifeCycleManager : MonoBehaviour
    {
        /// <summary>
        /// These static events are shared by every LifeCycleManager instance; each active instance
        /// raises them once per frame.
        /// </summary>
        public static Action Updated;
        public static Action LateUpdated;
        
        private void Update()
        {
            Updated.SafeRaise();
        }
        
        private void LateUpdate()
        {
            LateUpdated.SafeRaise();
        }
    }
}
