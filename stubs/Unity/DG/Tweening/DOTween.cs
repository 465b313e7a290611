// Stand-in for DOTween's engine (DG.Tweening.DOTween): the list of running tweens, advanced once per
// frame by the player's loop through ManualUpdate.
using System.Collections.Generic;
using DG.Tweening.Core;
using UnityEngine;

namespace DG.Tweening.Core
{
    public delegate T DOGetter<out T>();
    public delegate void DOSetter<in T>(T pNewValue);
}

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public static class DOTween
    {
        private static readonly List<Tween> _tweens = new List<Tween>();

        public static Tweener To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
        {
            return Run(null, duration, getter, setter, endValue, ShortcutExtensions.LerpFloat);
        }

        public static Tweener To(DOGetter<Color> getter, DOSetter<Color> setter, Color endValue, float duration)
        {
            return Run(null, duration, getter, setter, endValue, DOTweenModuleUI.LerpColor);
        }

        /// <summary>
        /// Stops the tweens whose target is this object; with complete they first jump to their end
        /// and call OnComplete.
        /// </summary>
        public static void Kill(object targetOrId, bool complete = false)
        {
            foreach (var tween in _tweens.ToArray())
            {
                if (tween.active && ReferenceEquals(tween.target, targetOrId))
                {
                    if (complete)
                        tween.Complete();
                    else
                        tween.Kill();
                }
            }
        }

        /// <summary>
        /// Advances every running tween by one frame. The player's frame loop calls it; tweens
        /// started during the call begin on the next one.
        /// </summary>
        public static void ManualUpdate(float deltaTime, float unscaledDeltaTime)
        {
            foreach (var tween in _tweens.ToArray())
            {
                // As in DOTween's safe mode, an error in a tween (a missing target, a callback)
                // kills that tween with a warning and the others go on.
                try
                {
                    tween.Advance(deltaTime);
                }
                catch (System.Exception e)
                {
                    Debug.LogWarning("DOTween: a tween was killed after an error: " + e);
                    tween.Kill();
                }
            }
            _tweens.RemoveAll(t => !t.active);
        }

        /// <summary>
        /// Starts a tween of one value: the start value is read when the delay is over, and each
        /// step writes lerp(start, end, eased time).
        /// </summary>
        internal static Tweener Run<T>(object target, float duration, DOGetter<T> getter, DOSetter<T> setter,
            T endValue, System.Func<T, T, float, T> lerp)
        {
            T start = default(T);
            var tween = new Tweener(target, duration, () => start = getter(), t => setter(lerp(start, endValue, t)));
            _tweens.Add(tween);
            return tween;
        }
    }
}
