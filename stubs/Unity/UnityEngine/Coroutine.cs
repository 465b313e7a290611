// Stand-in for UnityEngine.Coroutine and the yield instructions: coroutines started by a
// MonoBehaviour and stepped by the player's frame loop.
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

        private Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            this.routine = routine;
        }

        internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine)
        {
            var coroutine = new Coroutine(owner, routine);
            running.Add(coroutine);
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
                if (c.owner == owner && c.routine == routine)
                    c.Stop();
        }

        internal static void StopAll(MonoBehaviour owner)
        {
            foreach (var c in running.ToArray())
                if (ReferenceEquals(c.owner, owner))
                    c.Stop();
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
