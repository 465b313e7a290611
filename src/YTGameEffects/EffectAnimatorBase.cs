/*
 * A base for effect animators that tracks whether an effect is playing and delivers a completion
 * callback. PlayAnimation refuses double starts and then calls the subclass's StartAnimation.
 * StopAnimation, called by the subclass or from outside, clears IsPlaying, cancels coroutines
 * running on this component and raises the callback. Delays run as coroutines, so a stop also
 * drops pending delayed actions.
 */
using System;
using System.Collections;
using UnityEngine;

namespace YTGameEffects
{
    public abstract class EffectAnimatorBase : MonoBehaviour
    {
        private Action _callback;

        public bool IsPlaying { get; private set; }

        protected virtual bool CanStartAnimation
        {
            get
            {
                if (IsPlaying)
                {
                    LogWarning("ou are trying to run an already running animation");
                    return false;
                }

                return true;
            }
        }

        public void PlayAnimation(Action callback = null)
        {
            // A refused start completes its own caller immediately and keeps the running
            // animation's callback.
            if (CanStartAnimation)
            {
                // The callback and IsPlaying are set before StartAnimation. This way, a subclass
                // that finishes synchronously and calls StopAnimation inside StartAnimation still
                // reports completion.
                _callback = callback;
                IsPlaying = true;
                StartAnimation();
            }
            else if (callback != null)
            {
                callback();
            }
        }

        public virtual void StopAnimation()
        {
            if (IsPlaying)
            {
                IsPlaying = false;
                StopAllCoroutines();
                RaiseOnCompleteCallback();
            }
        }

        protected abstract void StartAnimation();

        /// <summary>
        /// The callback is one-shot and cleared before it runs, so it may start the effect again.
        /// </summary>
        protected void RaiseOnCompleteCallback()
        {
            if (_callback != null)
            {
                var callback = _callback;
                _callback = null;
                callback();
            }
        }

        protected void ExecuteAfterTime(float time, Action onComplete)
        {
            // Delays under 0.01 s run the action at once in the same call. For example, a
            // _startDelay of 0 starts children synchronously, while longer delays wait in a
            // coroutine.
            if (time < 0.01f)
            {
                onComplete();
            }
            else
            {
                StartCoroutine(WaitAndExecute(time, onComplete));
            }
        }

        protected void LogWarning(string message)
        {
            Debug.LogWarning(ConvertToLogMessage(message));
        }

        protected void Log(string message)
        {
            Debug.Log(ConvertToLogMessage(message));
        }

        private string ConvertToLogMessage(string message)
        {
            return string.Format("[{0}] in [{1}]: {2}", GetType(), gameObject.name, message);
        }

        private IEnumerator WaitAndExecute(float delay, Action onComplete)
        {
            yield return new WaitForSeconds(delay);
            onComplete();

            yield return null;
        }
    }
}
