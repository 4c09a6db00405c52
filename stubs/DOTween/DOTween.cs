// Working replacement of DOTween (written from the callers in src/): DOTween, DOVirtual and the settings and control extensions of tweens.
using System;
using DG.Tweening.Core;
using UnityEngine;

namespace DG.Tweening.Core.Enums
{
    static class Namespace
    {
    }
}

namespace DG.Tweening.Plugins.Options
{
    static class Namespace
    {
    }
}

namespace DG.Tweening.Core
{
    public delegate T DOGetter<out T>();

    public delegate void DOSetter<in T>(T pNewValue);
}

namespace DG.Tweening
{
    public static class DOTween
    {
        public static Sequence Sequence() => new Sequence();

        public static Tweener To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration) =>
            new ValueTweener<float>(null, () => getter(), x => setter(x), endValue, duration, Lerp.Float, Lerp.FloatDistance);

        public static Tweener To(DOGetter<Vector3> getter, DOSetter<Vector3> setter, Vector3 endValue, float duration) =>
            new ValueTweener<Vector3>(null, () => getter(), x => setter(x), endValue, duration, Lerp.Vector3, Lerp.Vector3Distance);

        // Goes from startValue to endValue without reading a getter.
        public static Tweener To(DOSetter<float> setter, float startValue, float endValue, float duration) =>
            new ValueTweener<float>(null, () => startValue, x => setter(x), endValue, duration, Lerp.Float, Lerp.FloatDistance)
                .StartingAt(startValue);

        // Kills the tweens of that target (completing them first if asked); returns how many.
        public static int Kill(object targetOrId, bool complete = false)
        {
            int count = 0;
            foreach (Tween tween in TweenEngine.Active)
                if (Equals(tween.m_Target, targetOrId))
                {
                    tween.Kill(complete);
                    count++;
                }
            return count;
        }
    }

    public static class DOVirtual
    {
        // Calls back after delay seconds of real time, or of game time (Time.timeScale applies)
        // when ignoreTimeScale is false.
        public static Tween DelayedCall(float delay, TweenCallback callback, bool ignoreTimeScale = true) =>
            DOTween.Sequence().AppendInterval(delay).OnComplete(callback).SetUpdate(UpdateType.Normal, ignoreTimeScale);
    }

    public static partial class TweenSettingsExtensions
    {
        // true: the tween runs on unscaled time, so it goes on while Time.timeScale is 0.
        public static T SetUpdate<T>(this T t, bool isIndependentUpdate) where T : Tween => SetUpdate(t, UpdateType.Normal, isIndependentUpdate);

        public static T SetUpdate<T>(this T t, UpdateType updateType, bool isIndependentUpdate = false) where T : Tween
        {
            if (t != null)
            {
                t.m_UpdateType = updateType;
                t.m_Independent = isIndependentUpdate;
            }
            return t;
        }

        public static T SetEase<T>(this T t, Ease ease) where T : Tween
        {
            if (t != null)
            {
                t.m_Ease = ease;
                t.m_Curve = null;
            }
            return t;
        }

        public static T SetDelay<T>(this T t, float delay) where T : Tween
        {
            if (t != null && !t.m_Started)
                t.m_Delay = delay;
            return t;
        }

        // loops -1 repeats for ever.
        public static T SetLoops<T>(this T t, int loops) where T : Tween => SetLoops(t, loops, LoopType.Restart);

        // Also on a playing tween: cutting an endless one to one loop lets Complete finish it.
        public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween
        {
            if (t != null)
            {
                t.m_Loops = loops == 0 ? 1 : loops;
                t.m_LoopType = loopType;
            }
            return t;
        }

        // The duration given becomes a speed (units per second).
        public static T SetSpeedBased<T>(this T t) where T : Tween
        {
            if (t != null && !t.m_Started)
                t.m_SpeedBased = true;
            return t;
        }

        public static T OnStart<T>(this T t, TweenCallback action) where T : Tween
        {
            if (t != null)
                t.m_OnStart = action;
            return t;
        }

        public static T OnUpdate<T>(this T t, TweenCallback action) where T : Tween
        {
            if (t != null)
                t.m_OnUpdate = action;
            return t;
        }

        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            if (t != null)
                t.m_OnComplete = action;
            return t;
        }

        // The target jumps to the end value given at once, and the tween brings it back.
        public static T From<T>(this T t) where T : Tweener
        {
            if (t != null && !t.m_Started)
                t.MakeFrom();
            return t;
        }

        public static Sequence Append(this Sequence s, Tween t)
        {
            s.Add(s.m_Duration, t);
            return s;
        }

        public static Sequence Join(this Sequence s, Tween t)
        {
            s.Add(s.LastStart, t);
            return s;
        }

        public static Sequence Insert(this Sequence s, float atPosition, Tween t)
        {
            s.Add(atPosition, t);
            return s;
        }

        public static Sequence AppendCallback(this Sequence s, TweenCallback callback)
        {
            s.Add(s.m_Duration, callback);
            return s;
        }

        public static Sequence InsertCallback(this Sequence s, float atPosition, TweenCallback callback)
        {
            s.Add(atPosition, callback);
            return s;
        }

        public static Sequence AppendInterval(this Sequence s, float interval)
        {
            s.Extend(interval);
            return s;
        }
    }

    public static class TweenExtensions
    {
        // complete: jumps to the end first, with the callbacks.
        public static void Kill(this Tween t, bool complete = false)
        {
            if (t == null || !t.m_Active)
                return;
            if (complete)
                t.Complete();
            t.m_Active = false;
        }

        // Jumps to the end of the last loop, calls OnComplete and kills the tween; an endless tween
        // goes on. withCallbacks false: a sequence skips the callbacks it passes on the way.
        public static void Complete(this Tween t) => Complete(t, true);

        public static void Complete(this Tween t, bool withCallbacks)
        {
            if (t == null || !t.m_Active || t.m_Sequence != null || t.m_Loops < 0)
                return;
            t.GotoEnd(withCallbacks);
            t.m_Active = false;
        }

        public static bool IsActive(this Tween t) => t != null && t.m_Active;

        public static bool IsPlaying(this Tween t) => t != null && t.m_Active && t.m_Playing && !t.m_Complete;

        public static T Pause<T>(this T t) where T : Tween
        {
            if (t != null)
                t.m_Playing = false;
            return t;
        }

        public static T Play<T>(this T t) where T : Tween
        {
            if (t != null)
                t.m_Playing = true;
            return t;
        }

        // Back to the start value (and the delay) and playing.
        public static void Restart(this Tween t)
        {
            if (t == null || !t.m_Active || t.m_Sequence != null)
                return;
            t.Rewind();
            if (t.m_Started)
                t.Render(t.Evaluate(0f), 0);
            t.m_Elapsed = 0;
            t.m_Complete = false;
            t.m_Playing = true;
        }
    }

    // Unclamped, so that Back and Elastic eases overshoot.
    static class Lerp
    {
        internal static float Float(float a, float b, float t) => a + (b - a) * t;

        internal static Vector2 Vector2(Vector2 a, Vector2 b, float t) => a + (b - a) * t;

        internal static Vector3 Vector3(Vector3 a, Vector3 b, float t) => a + (b - a) * t;

        internal static Color Color(Color a, Color b, float t) => a + (b - a) * t;

        internal static float FloatDistance(float a, float b) => Math.Abs(b - a);

        internal static float Vector3Distance(Vector3 a, Vector3 b) => (b - a).magnitude;
    }
}
