// Stand-in for UnityEngine.Coroutine and the yield instructions: coroutines started by a
// MonoBehaviour run to their first yield at once and are resumed by the player's frame loop.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class YieldInstruction
    {
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal static readonly List<Coroutine> running = new List<Coroutine>();

        internal readonly MonoBehaviour owner;
        internal readonly IEnumerator routine;
        internal bool finished;

        private readonly Stack<IEnumerator> _stack = new Stack<IEnumerator>();
        private object _waitFor;
        private int _readyFrame;
        private float _until;

        private Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            this.routine = routine;
            _stack.Push(routine);
        }

        /// <summary>
        /// Unity refuses to start a coroutine on an inactive object and returns null.
        /// </summary>
        internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine == null)
                return null;
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
                return null;
            }
            var coroutine = new Coroutine(owner, routine);
            running.Add(coroutine);
            coroutine.Advance();
            return coroutine;
        }

        internal void Stop()
        {
            finished = true;
            running.Remove(this);
        }

        internal static void Stop(MonoBehaviour owner, IEnumerator routine)
        {
            foreach (var c in running.ToArray())
                if (ReferenceEquals(c.owner, owner) && c.routine == routine)
                    c.Stop();
        }

        internal static void StopAll(MonoBehaviour owner)
        {
            foreach (var c in running.ToArray())
                if (ReferenceEquals(c.owner, owner))
                    c.Stop();
        }

        /// <summary>
        /// Runs the coroutine to its next yield, entering nested enumerators as it meets them.
        /// </summary>
        private void Advance()
        {
            while (!finished)
            {
                bool moved;
                try
                {
                    moved = _stack.Peek().MoveNext();
                }
                catch (System.Exception e)
                {
                    Debug.LogException(e);
                    Stop();
                    return;
                }
                if (!moved)
                {
                    _stack.Pop();
                    if (_stack.Count == 0)
                    {
                        Stop();
                        return;
                    }
                    continue;
                }
                var current = _stack.Peek().Current;
                var nested = current as IEnumerator;
                if (nested != null)
                {
                    _stack.Push(nested);
                    continue;
                }
                _waitFor = current;
                _readyFrame = Time.frameCount + 1;
                var seconds = current as WaitForSeconds;
                if (seconds != null)
                    _until = Time.time + seconds.seconds;
                var realtime = current as WaitForSecondsRealtime;
                if (realtime != null)
                    _until = Time.realtimeSinceStartup + realtime.seconds;
                return;
            }
        }

        private bool Ready(string phase)
        {
            var waitFor = _waitFor;
            if (waitFor is WaitForEndOfFrame)
                return phase == "EndOfFrame";
            if (phase != "Update")
                return false;
            if (waitFor is WaitForSeconds)
                return Time.time >= _until;
            if (waitFor is WaitForSecondsRealtime)
                return Time.realtimeSinceStartup >= _until;
            var operation = waitFor as AsyncOperation;
            if (operation != null)
                return operation.isDone;
            var coroutine = waitFor as Coroutine;
            if (coroutine != null)
                return coroutine.finished;
            return Time.frameCount >= _readyFrame;
        }

        /// <summary>
        /// Resumes every coroutine whose wait is over in this phase of the frame ("Update" or
        /// "EndOfFrame").
        /// </summary>
        internal static void ResumeAll(string phase)
        {
            foreach (var coroutine in running.ToArray())
                if (!coroutine.finished && coroutine.Ready(phase))
                    coroutine.Advance();
        }
    }

    public class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    /// <summary>
    /// Waits in real time, whatever Time.timeScale.
    /// </summary>
    public class WaitForSecondsRealtime : YieldInstruction
    {
        /// <summary>
        /// Here a plain YieldInstruction that the frame loop recognises by type; in Unity a
        /// CustomYieldInstruction, which is also an IEnumerator.
        /// </summary>
        internal readonly float seconds;

        public WaitForSecondsRealtime(float time)
        {
            seconds = time;
        }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction
    {
    }
}
