/*
 * Lets static code start Unity coroutines by sending every call through one scene MonoBehaviour
 * kept in a static field. Awake stores the instance, and each public static helper wraps its work
 * in a private iterator and starts it on that instance, so a runner must have woken before any
 * helper is called. The helpers run a nested coroutine, wait a fixed time, report progress every
 * frame over a duration, or repeat a callback while a condition holds. Stop forwards to the same
 * stored instance.
 */
using System;
using System.Collections;
using game.utils;
using UnityEngine;
namespace core.assetbundle
{
    public sealed class CoroutineRunner : MonoBehaviour
    {
        #region Fields

        /// <summary>
        /// The one runner that every static helper starts and stops coroutines on; only Awake
        /// assigns it, so it is null until a runner wakes.
        /// </summary>
        private static CoroutineRunner _instance;

        #endregion


        #region Constructors

        #endregion


        #region Properties

        #endregion


        #region interface

        private void Awake()
        {
            // A second runner logs an error but still replaces the stored one, so the most
            // recently woken object is the one used afterwards.
            if ( _instance != null )
            {
                Debug.LogError( string.Format( "Cant exists many {0} instances in same time", nameof(CoroutineRunner) ) );
            }
            _instance = this;
        }

        public static Coroutine Run( IEnumerator coroutine, Action callback = null )
        {
            return _instance.StartCoroutine( RunEnumerator( coroutine, callback ) );
        }

        public static Coroutine Wait( float seconds, Action callback )
        {
            return _instance.StartCoroutine( WaitEnumerator( seconds, callback ) );
        }

        public static Coroutine EveryFrame( float totalTime, Action<float> callback, Action onFinish = null )
        {
            return _instance.StartCoroutine( EveryFrameEnumerator( totalTime, callback, onFinish ) );
        }

        public static Coroutine Till( Func<bool> getCondition, Action callback )
        {
            return _instance.StartCoroutine( TillEnumerator( getCondition, callback ) );
        }

        private static IEnumerator RunEnumerator( IEnumerator coroutine, Action callback = null )
        {
            // Yielding on the nested coroutine makes the callback fire only after that coroutine
            // has finished.
            yield return _instance.StartCoroutine( coroutine );
            ActionUtils.SafeRaise( callback );
        }

        private static IEnumerator WaitEnumerator( float seconds, Action callback )
        {
            yield return new WaitForSeconds( seconds );
            ActionUtils.SafeRaise( callback );
        }

        private static IEnumerator EveryFrameEnumerator( float totalTime, Action<float> callback, Action onFinish = null )
        {
            float time = totalTime;
            // Example with totalTime 1 and 0.25 s per frame: time becomes 0.75, 0.5, 0.25, 0 and
            // then -0.25, so callback receives 0.25, 0.5, 0.75, 1 and 1, and the loop ends once
            // time is below zero.
            while ( time >= 0 )
            {
                yield return new WaitForEndOfFrame();
                time -= Time.smoothDeltaTime;
                callback( 1 - Mathf.Clamp01( time / totalTime ) );
            }
            ActionUtils.SafeRaise( onFinish );
        }

        private static IEnumerator TillEnumerator( Func<bool> getCondition, Action callback )
        {
            // The condition is tested before each call, so a condition that is false at the start
            // never runs the callback; while it holds, the callback runs once and then waits for
            // the end of the frame.
            while ( getCondition() )
            {
                callback();
                yield return new WaitForEndOfFrame();
            }
        }

        public static void Stop( Coroutine coroutine )
        {
            _instance.StopCoroutine( coroutine );
        }

        public static void Stop( IEnumerator coroutine )
        {
            _instance.StopCoroutine( coroutine );
        }

        #endregion


        #region Event handlers

        #endregion
    }
}
