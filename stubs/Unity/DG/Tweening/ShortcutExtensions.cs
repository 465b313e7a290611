// Stand-in for DOTween's ShortcutExtensions: the DO* tweens of a Transform and DOKill on components
// and materials. Each tween's target is the object it was started on.
using System;
using UnityEngine;
using Random = UnityEngine.Random;

namespace DG.Tweening
{
    public enum RotateMode
    {
        // To the end angles by the shortest way.
        Fast,
        // Turns by the given angles around the object's own axes, from where it is.
        LocalAxisAdd
    }

    public static class ShortcutExtensions
    {
        internal static readonly Func<float, float, float, float> LerpFloat = (a, b, t) => a + (b - a) * t;
        private static readonly Func<Vector3, Vector3, float, Vector3> LerpVector3 = (a, b, t) => a + (b - a) * t;

        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration)
        {
            return DOTween.Run(target, duration, () => target.position, v => target.position = v, endValue, LerpVector3);
        }

        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration)
        {
            return DOTween.Run(target, duration, () => target.localPosition, v => target.localPosition = v, endValue,
                LerpVector3);
        }

        public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration)
        {
            return DOTween.Run(target, duration, () => target.localPosition.y,
                y => target.localPosition = new Vector3(target.localPosition.x, y, target.localPosition.z),
                endValue, LerpFloat);
        }

        public static Tweener DOLocalMoveZ(this Transform target, float endValue, float duration)
        {
            return DOTween.Run(target, duration, () => target.localPosition.z,
                z => target.localPosition = new Vector3(target.localPosition.x, target.localPosition.y, z),
                endValue, LerpFloat);
        }

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            return DOTween.Run(target, duration, () => target.localScale, v => target.localScale = v, endValue,
                LerpVector3);
        }

        public static Tweener DORotate(this Transform target, Vector3 endValue, float duration,
            RotateMode mode = RotateMode.Fast)
        {
            if (mode == RotateMode.LocalAxisAdd)
                return DOTween.Run(target, duration, () => target.localRotation,
                    q => target.localRotation = q, Quaternion.Euler(endValue),
                    (start, _, t) => start * Quaternion.Euler(endValue * t));
            // Each angle turns by its shorter way round: from 350 to 10 goes up by 20.
            return DOTween.Run(target, duration, () => target.eulerAngles, v => target.eulerAngles = v, endValue,
                (start, end, t) => start + new Vector3(Turn(start.x, end.x), Turn(start.y, end.y), Turn(start.z, end.z)) * t);
        }

        /// <summary>
        /// Shakes the local position at random, less and less, and ends where it started.
        /// </summary>
        public static Tweener DOShakePosition(this Transform target, float duration, float strength = 1f)
        {
            return DOTween.Run(target, duration, () => target.localPosition, v => target.localPosition = v, Vector3.zero,
                (start, _, t) => t >= 1f ? start : start + new Vector3(
                    Random.Range(-1f, 1f), Random.Range(-1f, 1f), Random.Range(-1f, 1f)) * (strength * (1f - t)))
                .SetEase(Ease.Linear);
        }

        public static void DOKill(this Component target, bool complete = false)
        {
            DOTween.Kill(target, complete);
        }

        public static void DOKill(this Material target, bool complete = false)
        {
            DOTween.Kill(target, complete);
        }

        private static float Turn(float from, float to)
        {
            float d = (to - from) % 360f;
            if (d > 180f)
                d -= 360f;
            else if (d < -180f)
                d += 360f;
            return d;
        }
    }
}
