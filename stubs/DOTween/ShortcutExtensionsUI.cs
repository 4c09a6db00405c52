// Working replacement of DOTween (written from the callers in src/): the shortcut tweens of the UI and sprite types (CanvasGroup, Graphic, SpriteRenderer) and the AnimationCurve ease.
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public static partial class ShortcutExtensions46
    {
        public static Tweener DOFade(this CanvasGroup target, float endValue, float duration) =>
            ShortcutExtensions.FloatTween(target, () => target.alpha, x => target.alpha = x, endValue, duration, false);

        // Graphic covers Image, Text and the TextMesh Pro texts.
        public static Tweener DOFade(this Graphic target, float endValue, float duration) =>
            ShortcutExtensions.FloatTween(target, () => target.color.a, a => target.color = new Color(target.color.r, target.color.g, target.color.b, a), endValue, duration, false);

        public static Tweener DOColor(this Graphic target, Color endValue, float duration) =>
            new ValueTweener<Color>(target, () => target.color, x => target.color = x, endValue, duration, Lerp.Color);
    }

    public static class ShortcutExtensions43
    {
        public static Tweener DOFade(this SpriteRenderer target, float endValue, float duration) =>
            ShortcutExtensions.FloatTween(target, () => target.color.a, a => target.color = new Color(target.color.r, target.color.g, target.color.b, a), endValue, duration, false);

        public static Tweener DOColor(this SpriteRenderer target, Color endValue, float duration) =>
            new ValueTweener<Color>(target, () => target.color, x => target.color = x, endValue, duration, Lerp.Color);
    }

    public static partial class TweenSettingsExtensions
    {
        // The curve, read from 0 to 1, gives the eased position; a null curve leaves the ease.
        public static T SetEase<T>(this T t, AnimationCurve animCurve) where T : Tween
        {
            if (t != null && animCurve != null)
                t.m_Curve = animCurve.Evaluate;
            return t;
        }
    }
}
