// Working replacement of DOTween (written from the callers in src/): tweens on the stand-in clock. Tween, Tweener, Sequence, the eases and the engine that a hidden [DOTween] object drives each frame.
using System;
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public enum Ease
    {
        Unset,
        Linear,
        InSine, OutSine, InOutSine,
        InQuad, OutQuad, InOutQuad,
        InCubic, OutCubic, InOutCubic,
        InQuart, OutQuart, InOutQuart,
        InQuint, OutQuint, InOutQuint,
        InExpo, OutExpo, InOutExpo,
        InCirc, OutCirc, InOutCirc,
        InElastic, OutElastic, InOutElastic,
        InBack, OutBack, InOutBack,
        InBounce, OutBounce, InOutBounce
    }

    public enum LoopType
    {
        Restart,
        Yoyo,
        Incremental
    }

    public enum UpdateType
    {
        Normal,
        Late,
        Fixed,
        Manual
    }

    public enum PathType
    {
        Linear,
        CatmullRom
    }

    public enum PathMode
    {
        Ignore,
        Full3D,
        TopDown2D,
        Sidescroller2D
    }

    // A tween plays as soon as it is made and advances from the next frame on, by Time.deltaTime
    // (or Time.unscaledDeltaTime once SetUpdate(true)). Its delay passes once; then it reads its
    // start value, calls OnStart, and on each frame sets the value and calls OnUpdate; at the end
    // of its last loop it calls OnComplete and is killed. A tween whose target (a Unity object) is
    // destroyed is killed without callbacks.
    public abstract class Tween
    {
        internal object m_Target;
        internal float m_Duration;
        internal float m_Delay;
        internal int m_Loops = 1;
        internal LoopType m_LoopType;
        internal Ease m_Ease;
        internal Func<float, float> m_Curve;
        internal bool m_Independent;
        internal UpdateType m_UpdateType;
        internal bool m_SpeedBased;
        internal TweenCallback m_OnStart;
        internal TweenCallback m_OnUpdate;
        internal TweenCallback m_OnComplete;
        internal double m_Elapsed;
        internal int m_Frame;
        internal bool m_Active = true;
        internal bool m_Playing = true;
        internal bool m_Started;
        internal bool m_Complete;
        internal Sequence m_Sequence;

        internal Tween(Ease ease)
        {
            m_Ease = ease;
            TweenEngine.Add(this);
        }

        internal abstract void Startup();

        internal abstract void Render(float position, int loop);

        internal virtual void Rewind()
        {
        }

        // Delay and loops included; an endless tween counts one loop.
        internal float FullDuration => m_Delay + m_Duration * Math.Max(1, m_Loops);

        // Sets the tween at time (since it began, delay included).
        internal void Goto(double time)
        {
            m_Elapsed = time;
            double t = time - m_Delay;
            if (t < 0 || !m_Active)
                return;
            if (!m_Started)
            {
                m_Started = true;
                Startup();
                Call(m_OnStart);
            }
            double end = m_Loops < 0 ? double.PositiveInfinity : (double)m_Duration * m_Loops;
            bool done = t >= end - 1e-6;
            if (done)
                Render(m_LoopType == LoopType.Yoyo && m_Loops % 2 == 0 ? Evaluate(0f) : 1f, Math.Max(0, m_Loops - 1));
            else
            {
                int loop = m_Duration > 0 ? (int)Math.Floor(t / m_Duration) : 0;
                float p = m_Duration > 0 ? (float)((t - loop * (double)m_Duration) / m_Duration) : 1f;
                Render(Evaluate(m_LoopType == LoopType.Yoyo && loop % 2 == 1 ? 1f - p : p), loop);
            }
            Call(m_OnUpdate);
            if (!m_Active)
                return;
            if (done && !m_Complete)
            {
                m_Complete = true;
                Call(m_OnComplete);
            }
            else if (!done)
                m_Complete = false;
        }

        internal void GotoEnd(bool withCallbacks)
        {
            var sequence = this as Sequence;
            if (sequence != null)
                sequence.m_Silent = !withCallbacks;
            Goto(m_Delay + (double)m_Duration * m_Loops);
            if (sequence != null)
                sequence.m_Silent = false;
        }

        static void Call(TweenCallback callback) => callback?.Invoke();

        internal float Evaluate(float p)
        {
            if (m_Curve != null)
                return m_Curve(p);
            if (p <= 0f)
                return 0f;
            if (p >= 1f)
                return 1f;
            return Eases.Evaluate(m_Ease, p);
        }
    }

    // A tween of one value, from its getter's value at the start (or the end value given to From)
    // to the end value.
    public abstract class Tweener : Tween
    {
        internal Tweener() : base(Ease.OutQuad)
        {
        }

        internal abstract void MakeFrom();
    }

    internal sealed class ValueTweener<T> : Tweener
    {
        readonly Func<T> m_Getter;
        readonly Action<T> m_Setter;
        readonly Func<T, T, float, T> m_Lerp;
        readonly Func<T, T, float> m_Distance;
        T m_Start;
        T m_End;
        bool m_HasStart;

        internal ValueTweener(object target, Func<T> getter, Action<T> setter, T end, float duration,
            Func<T, T, float, T> lerp, Func<T, T, float> distance = null)
        {
            m_Target = target;
            m_Getter = getter;
            m_Setter = setter;
            m_End = end;
            m_Duration = duration;
            m_Lerp = lerp;
            m_Distance = distance;
        }

        internal ValueTweener<T> StartingAt(T start)
        {
            m_Start = start;
            m_HasStart = true;
            return this;
        }

        internal override void Startup()
        {
            if (!m_HasStart)
                m_Start = m_Getter();
            if (m_SpeedBased)
                m_Duration = m_Distance == null || m_Duration <= 0f ? 0f : m_Distance(m_Start, m_End) / m_Duration;
        }

        /// <summary>
        /// The loop number is ignored, so LoopType.Incremental plays like Restart. In DOTween, each
        /// Incremental loop carries on from where the previous loop ended.
        /// </summary>
        internal override void Render(float position, int loop) => m_Setter(m_Lerp(m_Start, m_End, position));

        // The value jumps to the given end value at once and the tween goes back to where it was.
        internal override void MakeFrom()
        {
            T current = m_HasStart ? m_Start : m_Getter();
            m_Start = m_End;
            m_End = current;
            m_HasStart = true;
            m_Setter(m_Start);
        }
    }

    // A timeline of tweens and callbacks. Its ease (Linear unless set) bends the whole timeline.
    public sealed class Sequence : Tween
    {
        readonly List<KeyValuePair<float, Tween>> m_Tweens = new List<KeyValuePair<float, Tween>>();
        readonly List<KeyValuePair<float, TweenCallback>> m_Callbacks = new List<KeyValuePair<float, TweenCallback>>();
        float m_LastStart;
        float m_LastTime = -1f;
        internal bool m_Silent;
        int m_LastLoop;

        internal Sequence() : base(Ease.Linear)
        {
        }

        internal void Add(float at, Tween tween)
        {
            if (tween == null || tween.m_Sequence != null || tween.m_Started)
                return;
            tween.m_Sequence = this;
            m_Tweens.Add(new KeyValuePair<float, Tween>(at, tween));
            m_LastStart = at;
            m_Duration = Math.Max(m_Duration, at + tween.FullDuration);
        }

        internal void Add(float at, TweenCallback callback)
        {
            m_Callbacks.Add(new KeyValuePair<float, TweenCallback>(at, callback));
            m_Duration = Math.Max(m_Duration, at);
        }

        internal float LastStart => m_LastStart;

        internal void Extend(float interval) => m_Duration += interval;

        internal override void Startup()
        {
        }

        internal override void Render(float position, int loop)
        {
            float time = position * m_Duration;
            if (loop != m_LastLoop)
            {
                m_LastLoop = loop;
                m_LastTime = -1f;
            }
            foreach (var entry in m_Tweens.ToArray())
                if (time >= entry.Key && entry.Value.m_Active && !TweenEngine.IsGone(entry.Value))
                    entry.Value.Goto(time - entry.Key);
            foreach (var entry in m_Callbacks.ToArray())
                if (entry.Key > m_LastTime && entry.Key <= time + 1e-6f && !m_Silent)
                    entry.Value?.Invoke();
            m_LastTime = Math.Max(m_LastTime, time);
        }

        internal override void Rewind()
        {
            m_LastTime = -1f;
            m_LastLoop = 0;
            foreach (var entry in m_Tweens)
            {
                entry.Value.m_Elapsed = 0;
                entry.Value.m_Complete = false;
                entry.Value.Rewind();
            }
        }
    }

    static class Eases
    {
        const float Back = 1.70158f;

        internal static float Evaluate(Ease ease, float t)
        {
            switch (ease)
            {
                case Ease.Linear: return t;
                case Ease.InSine: return 1f - (float)Math.Cos(t * Math.PI / 2);
                case Ease.OutSine: return (float)Math.Sin(t * Math.PI / 2);
                case Ease.InOutSine: return -((float)Math.Cos(Math.PI * t) - 1f) / 2f;
                case Ease.InQuad: return Power(t, 2);
                case Ease.OutQuad: return 1f - Power(1f - t, 2);
                case Ease.InOutQuad: return InOut(t, 2);
                case Ease.InCubic: return Power(t, 3);
                case Ease.OutCubic: return 1f - Power(1f - t, 3);
                case Ease.InOutCubic: return InOut(t, 3);
                case Ease.InQuart: return Power(t, 4);
                case Ease.OutQuart: return 1f - Power(1f - t, 4);
                case Ease.InOutQuart: return InOut(t, 4);
                case Ease.InQuint: return Power(t, 5);
                case Ease.OutQuint: return 1f - Power(1f - t, 5);
                case Ease.InOutQuint: return InOut(t, 5);
                case Ease.InExpo: return (float)Math.Pow(2, 10 * t - 10);
                case Ease.OutExpo: return 1f - (float)Math.Pow(2, -10 * t);
                case Ease.InOutExpo: return t < 0.5f ? (float)Math.Pow(2, 20 * t - 10) / 2f : (2f - (float)Math.Pow(2, -20 * t + 10)) / 2f;
                case Ease.InCirc: return 1f - (float)Math.Sqrt(1 - t * t);
                case Ease.OutCirc: return (float)Math.Sqrt(1 - (t - 1) * (t - 1));
                case Ease.InOutCirc: return t < 0.5f ? (1f - (float)Math.Sqrt(1 - 4 * t * t)) / 2f : ((float)Math.Sqrt(1 - Power(-2 * t + 2, 2)) + 1f) / 2f;
                case Ease.InElastic: return -(float)(Math.Pow(2, 10 * t - 10) * Math.Sin((t * 10 - 10.75) * 2 * Math.PI / 3));
                case Ease.OutElastic: return (float)(Math.Pow(2, -10 * t) * Math.Sin((t * 10 - 0.75) * 2 * Math.PI / 3)) + 1f;
                case Ease.InOutElastic: return t < 0.5f ? 1f - Evaluate(Ease.OutElastic, 1f - 2f * t) / 2f - 0.5f : Evaluate(Ease.OutElastic, 2f * t - 1f) / 2f + 0.5f;
                case Ease.InBack: return (Back + 1f) * t * t * t - Back * t * t;
                case Ease.OutBack: return 1f + (Back + 1f) * Power(t - 1f, 3) + Back * Power(t - 1f, 2);
                case Ease.InOutBack: return t < 0.5f ? Evaluate(Ease.InBack, 2f * t) / 2f : 0.5f + Evaluate(Ease.OutBack, 2f * t - 1f) / 2f;
                case Ease.InBounce: return 1f - Evaluate(Ease.OutBounce, 1f - t);
                case Ease.OutBounce:
                    if (t < 1f / 2.75f)
                        return 7.5625f * t * t;
                    if (t < 2f / 2.75f)
                        return 7.5625f * (t -= 1.5f / 2.75f) * t + 0.75f;
                    if (t < 2.5f / 2.75f)
                        return 7.5625f * (t -= 2.25f / 2.75f) * t + 0.9375f;
                    return 7.5625f * (t -= 2.625f / 2.75f) * t + 0.984375f;
                case Ease.InOutBounce: return t < 0.5f ? (1f - Evaluate(Ease.OutBounce, 1f - 2f * t)) / 2f : (1f + Evaluate(Ease.OutBounce, 2f * t - 1f)) / 2f;
                default: return 1f - Power(1f - t, 2);
            }
        }

        static float Power(float t, int n) => (float)Math.Pow(t, n);

        static float InOut(float t, int n) => t < 0.5f ? Power(2f * t, n) / 2f : 1f - Power(-2f * t + 2f, n) / 2f;
    }

    // Keeps the playing tweens and advances them from the Update (and LateUpdate) of a component on
    // a "[DOTween]" object kept across scene loads, made with the first tween. PlayerLoop.Reset
    // destroys that object, which drops every tween.
    static class TweenEngine
    {
        static readonly List<Tween> s_Tweens = new List<Tween>();
        static DOTweenComponent s_Component;

        internal static IEnumerable<Tween> Active => s_Tweens.FindAll(t => t.m_Active && t.m_Sequence == null);

        internal static void Add(Tween tween)
        {
            if (s_Component == null)
            {
                var go = new GameObject("[DOTween]");
                Object.DontDestroyOnLoad(go);
                s_Component = go.AddComponent<DOTweenComponent>();
            }
            tween.m_Frame = Time.s_FrameCount;
            s_Tweens.Add(tween);
        }

        internal static void Update(bool late)
        {
            foreach (Tween tween in s_Tweens.ToArray())
            {
                if (tween.m_Sequence != null || !tween.m_Active || IsGone(tween))
                {
                    tween.m_Active = tween.m_Active && (tween.m_Sequence != null || !IsGone(tween));
                    s_Tweens.Remove(tween);
                    continue;
                }
                // Only Late is told apart here: Fixed and Manual tweens advance in Update like
                // Normal ones. DOTween advances Fixed tweens in FixedUpdate and Manual tweens only
                // through its manual update call.
                if ((tween.m_UpdateType == UpdateType.Late) != late || !tween.m_Playing || tween.m_Frame >= Time.s_FrameCount)
                    continue;
                try
                {
                    tween.Goto(tween.m_Elapsed + (tween.m_Independent ? Time.unscaledDeltaTime : Time.deltaTime));
                }
                catch (Exception e)
                {
                    Debug.Exception(e);
                    tween.m_Active = false;
                }
                if (tween.m_Complete)
                    tween.m_Active = false;
            }
        }

        internal static bool IsGone(Tween tween) => tween.m_Target is Object o && o == null;

        internal static void Clear()
        {
            foreach (Tween tween in s_Tweens)
                tween.m_Active = false;
            s_Tweens.Clear();
        }
    }

    sealed class DOTweenComponent : MonoBehaviour
    {
        void Update() => TweenEngine.Update(false);

        void LateUpdate() => TweenEngine.Update(true);

        void OnDestroy() => TweenEngine.Clear();
    }
}
