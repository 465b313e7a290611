// Stand-in for DOTween's UI module (DOTweenModuleUI): the DO* tweens of UI objects; a Graphic's also
// serve Image, RawImage and TextMesh Pro texts.
using System;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public static class DOTweenModuleUI
    {
        internal static readonly Func<Color, Color, float, Color> LerpColor = (a, b, t) => new Color(
            a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t);

        /// <summary>With snapping the position stays on whole units.</summary>
        public static Tweener DOAnchorPosX(this RectTransform target, float endValue, float duration,
            bool snapping = false)
        {
            return DOTween.Run(target, duration, () => target.anchoredPosition.x, x => target.anchoredPosition =
                new Vector2(snapping ? (float)Math.Round(x) : x, target.anchoredPosition.y),
                endValue, ShortcutExtensions.LerpFloat);
        }

        public static Tweener DOAnchorPosY(this RectTransform target, float endValue, float duration,
            bool snapping = false)
        {
            return DOTween.Run(target, duration, () => target.anchoredPosition.y, y => target.anchoredPosition =
                new Vector2(target.anchoredPosition.x, snapping ? (float)Math.Round(y) : y),
                endValue, ShortcutExtensions.LerpFloat);
        }

        public static Tweener DOColor(this Graphic target, Color endValue, float duration)
        {
            return DOTween.Run(target, duration, () => target.color, c => target.color = c, endValue, LerpColor);
        }

        public static Tweener DOFade(this Graphic target, float endValue, float duration)
        {
            return DOTween.Run(target, duration, () => target.color.a,
                a => target.color = new Color(target.color.r, target.color.g, target.color.b, a),
                endValue, ShortcutExtensions.LerpFloat);
        }

        public static Tweener DOFillAmount(this Image target, float endValue, float duration)
        {
            return DOTween.Run(target, duration, () => target.fillAmount, f => target.fillAmount = f,
                Mathf.Clamp01(endValue), ShortcutExtensions.LerpFloat);
        }

        public static Tweener DOFade(this CanvasGroup target, float endValue, float duration)
        {
            return DOTween.Run(target, duration, () => target.alpha, a => target.alpha = a, endValue,
                ShortcutExtensions.LerpFloat);
        }
    }
}
