// Stand-in for DOTween's Tween and Tweener: one running tween with its delay, ease, loops and
// completion callback.
using System;
using UnityEngine;

namespace DG.Tweening
{
    public enum Ease
    {
        // The value of an ease field no inspector set; it plays as DOTween's default ease (OutQuad).
        Unset,
        Linear,
        InBack,
        OutBack,
        OutExpo
    }

    public enum LoopType
    {
        Restart,
        Yoyo
    }

    public abstract class Tween
    {
        internal readonly object target;
        internal bool active = true;
        internal float delay;
        internal Ease ease;
        internal int loops = 1;
        internal LoopType loopType;
        internal TweenCallback onComplete;
        private readonly float _duration;
        private float _elapsed;
        private bool _started;

        internal Tween(object target, float duration)
        {
            this.target = target;
            _duration = duration;
        }

        /// <summary>Reads the start value (once the delay is over).</summary>
        internal abstract void Begin();

        /// <summary>Writes the value at this eased fraction of the way (0 start, 1 end).</summary>
        internal abstract void Apply(float eased);

        public bool IsPlaying()
        {
            return active;
        }

        public void Kill(bool complete = false)
        {
            if (complete)
                Complete();
            active = false;
        }

        internal void Complete()
        {
            if (!active)
                return;
            if (!_started)
            {
                _started = true;
                Begin();
            }
            // After an even number of yoyo loops the value is back at its start.
            Apply(loopType == LoopType.Yoyo && loops % 2 == 0 ? 0f : 1f);
            active = false;
            if (onComplete != null)
                onComplete();
        }

        internal void Advance(float deltaTime)
        {
            if (!active)
                return;
            // A destroyed target ends its tween silently, as DOTween's safe mode does.
            var unityTarget = target as UnityEngine.Object;
            if (!ReferenceEquals(unityTarget, null) && !unityTarget)
            {
                active = false;
                return;
            }
            _elapsed += deltaTime;
            if (_elapsed < delay)
                return;
            if (!_started)
            {
                _started = true;
                Begin();
            }
            float time = _elapsed - delay;
            if (loops >= 0 && time >= _duration * loops)
            {
                Complete();
                return;
            }
            int loop = (int)(time / _duration);
            float fraction = time / _duration - loop;
            if (loopType == LoopType.Yoyo && loop % 2 == 1)
                fraction = 1f - fraction;
            Apply(Evaluate(ease, fraction));
        }

        private static float Evaluate(Ease ease, float t)
        {
            const float back = 1.70158f;
            switch (ease)
            {
                case Ease.Linear:
                    return t;
                case Ease.InBack:
                    return t * t * ((back + 1) * t - back);
                case Ease.OutBack:
                    t -= 1;
                    return t * t * ((back + 1) * t + back) + 1;
                case Ease.OutExpo:
                    return t >= 1 ? 1 : 1 - (float)Math.Pow(2, -10 * t);
                default:
                    return t * (2 - t);
            }
        }
    }

    public sealed class Tweener : Tween
    {
        private readonly Action _begin;
        private readonly Action<float> _apply;

        internal Tweener(object target, float duration, Action begin, Action<float> apply)
            : base(target, duration)
        {
            _begin = begin;
            _apply = apply;
        }

        internal override void Begin()
        {
            _begin();
        }

        internal override void Apply(float eased)
        {
            _apply(eased);
        }
    }
}
