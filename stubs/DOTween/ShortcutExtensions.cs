// Working replacement of DOTween (written from the callers in src/): the shortcut tweens of Transform and RectTransform, with punch, shake and paths.
using System;
using System.Collections.Generic;
using UnityEngine;
using Random = UnityEngine.Random;

namespace DG.Tweening
{
    // Each shortcut tweens one property of its receiver, which is also the tween's target.
    public static class ShortcutExtensions
    {
        public static Tweener DOScale(this Transform target, float endValue, float duration) =>
            DOScale(target, new Vector3(endValue, endValue, endValue), duration);

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration) =>
            Vector3Tween(target, () => target.localScale, x => target.localScale = x, endValue, duration, false);

        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false) =>
            Vector3Tween(target, () => target.position, x => target.position = x, endValue, duration, snapping);

        public static Tweener DOMoveX(this Transform target, float endValue, float duration, bool snapping = false) =>
            FloatTween(target, () => target.position.x, x => target.position = new Vector3(x, target.position.y, target.position.z), endValue, duration, snapping);

        public static Tweener DOMoveY(this Transform target, float endValue, float duration, bool snapping = false) =>
            FloatTween(target, () => target.position.y, y => target.position = new Vector3(target.position.x, y, target.position.z), endValue, duration, snapping);

        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration, bool snapping = false) =>
            Vector3Tween(target, () => target.localPosition, x => target.localPosition = x, endValue, duration, snapping);

        public static Tweener DORotate(this Transform target, Vector3 endValue, float duration)
        {
            Quaternion end = Quaternion.Euler(endValue);
            return new ValueTweener<Quaternion>(target, () => target.rotation, x => target.rotation = x, end, duration,
                (a, b, t) => Quaternion.Lerp(a, b, t), (a, b) => Quaternion.Angle(a, b));
        }

        // Swings away from the start by punch and back, vibrato half-swings that die down (the
        // swings to the other side are scaled by elasticity), ending where it began.
        public static Tweener DOPunchScale(this Transform target, Vector3 punch, float duration, int vibrato = 10, float elasticity = 1f) =>
            new ValueTweener<Vector3>(target, () => target.localScale, x => target.localScale = x, punch, duration,
                (a, p, t) => a + p * Punch(t, vibrato, elasticity));

        public static Tweener DOPunchPosition(this Transform target, Vector3 punch, float duration, int vibrato = 10, float elasticity = 1f, bool snapping = false) =>
            new ValueTweener<Vector3>(target, () => target.localPosition, x => target.localPosition = x, punch, duration,
                (a, p, t) => Snap(a + p * Punch(t, vibrato, elasticity), snapping));

        // Turns by random angles up to strength (on each axis), fading out to the start rotation.
        public static Tweener DOShakeRotation(this Transform target, float duration, float strength = 90f, int vibrato = 10, float randomness = 90f, bool fadeOut = true) =>
            DOShakeRotation(target, duration, new Vector3(strength, strength, strength), vibrato, randomness, fadeOut);

        /// <summary>
        /// The vibrato and randomness arguments are ignored here, and a new random offset is drawn
        /// on every frame, so the shake's rate follows the frame rate. In DOTween, vibrato sets how
        /// many shakes happen and randomness sets how random their directions are.
        /// </summary>
        public static Tweener DOShakeRotation(this Transform target, float duration, Vector3 strength, int vibrato = 10, float randomness = 90f, bool fadeOut = true) =>
            new ValueTweener<Quaternion>(target, () => target.localRotation, x => target.localRotation = x, Quaternion.identity, duration,
                (a, _, t) => t >= 1f ? a : a * Quaternion.Euler(Random.Range(-strength.x, strength.x) * (fadeOut ? 1f - t : 1f),
                    Random.Range(-strength.y, strength.y) * (fadeOut ? 1f - t : 1f), Random.Range(-strength.z, strength.z) * (fadeOut ? 1f - t : 1f))).SetEase(Ease.Linear);

        // Moves through the points, from where the target is, at an even speed along the way
        // (a Catmull-Rom curve through them, or straight lines).
        public static Tweener DOPath(this Transform target, Vector3[] path, float duration, PathType pathType = PathType.Linear,
            PathMode pathMode = PathMode.Full3D, int resolution = 10, Color? gizmoColor = null)
        {
            // The pathMode and gizmoColor arguments are ignored here. In DOTween, pathMode sets
            // the orientation used when the tween looks along the path, and gizmoColor only
            // colours the editor gizmo.
            var way = new Path(path, pathType, resolution);
            return new ValueTweener<Vector3>(target, () => target.position, x => target.position = x, Vector3.zero, duration,
                (a, _, t) => way.At(a, t), (a, _) => way.Length(a));
        }

        // Kills the tweens of target; returns how many.
        public static int DOKill(this Component target, bool complete = false) => DOTween.Kill(target, complete);

        internal static Tweener FloatTween(object target, Func<float> getter, Action<float> setter, float endValue, float duration, bool snapping) =>
            new ValueTweener<float>(target, getter, snapping ? x => setter((float)Math.Round(x)) : setter, endValue, duration, Lerp.Float, Lerp.FloatDistance);

        internal static Tweener Vector3Tween(object target, Func<Vector3> getter, Action<Vector3> setter, Vector3 endValue, float duration, bool snapping) =>
            new ValueTweener<Vector3>(target, getter, x => setter(Snap(x, snapping)), endValue, duration, Lerp.Vector3, Lerp.Vector3Distance);

        static Vector3 Snap(Vector3 v, bool snapping) =>
            snapping ? new Vector3((float)Math.Round(v.x), (float)Math.Round(v.y), (float)Math.Round(v.z)) : v;

        static float Punch(float t, int vibrato, float elasticity)
        {
            if (t >= 1f)
                return 0f;
            float swing = (float)Math.Sin(Math.PI * Math.Max(1, vibrato) * t) * (1f - t);
            return swing < 0f ? swing * elasticity : swing;
        }

        sealed class Path
        {
            readonly Vector3[] m_Points;
            readonly PathType m_Type;
            readonly int m_Resolution;
            List<Vector3> m_Line;
            float[] m_Lengths;

            internal Path(Vector3[] points, PathType type, int resolution)
            {
                m_Points = points ?? new Vector3[0];
                m_Type = type;
                m_Resolution = Math.Max(1, resolution);
            }

            internal float Length(Vector3 start)
            {
                Build(start);
                return m_Lengths[m_Lengths.Length - 1];
            }

            internal Vector3 At(Vector3 start, float t)
            {
                Build(start);
                float d = Mathf.Clamp01(t) * m_Lengths[m_Lengths.Length - 1];
                for (int i = 1; i < m_Line.Count; i++)
                    if (d <= m_Lengths[i] || i == m_Line.Count - 1)
                    {
                        float segment = m_Lengths[i] - m_Lengths[i - 1];
                        return Lerp.Vector3(m_Line[i - 1], m_Line[i], segment > 0f ? (d - m_Lengths[i - 1]) / segment : 1f);
                    }
                return m_Line[0];
            }

            // The polyline from start through the points, and the distance along it to each vertex.
            void Build(Vector3 start)
            {
                if (m_Line != null)
                    return;
                var p = new List<Vector3> { start };
                p.AddRange(m_Points);
                m_Line = new List<Vector3> { start };
                for (int i = 0; i + 1 < p.Count; i++)
                {
                    if (m_Type == PathType.Linear)
                    {
                        m_Line.Add(p[i + 1]);
                        continue;
                    }
                    Vector3 p0 = p[Math.Max(0, i - 1)], p1 = p[i], p2 = p[i + 1], p3 = p[Math.Min(p.Count - 1, i + 2)];
                    for (int k = 1; k <= m_Resolution; k++)
                    {
                        float t = k / (float)m_Resolution;
                        m_Line.Add(0.5f * (2f * p1 + (p2 - p0) * t + (2f * p0 - 5f * p1 + 4f * p2 - p3) * (t * t)
                            + (3f * p1 - p0 - 3f * p2 + p3) * (t * t * t)));
                    }
                }
                m_Lengths = new float[m_Line.Count];
                for (int i = 1; i < m_Line.Count; i++)
                    m_Lengths[i] = m_Lengths[i - 1] + (m_Line[i] - m_Line[i - 1]).magnitude;
            }
        }
    }

    public static partial class ShortcutExtensions46
    {
        public static Tweener DOAnchorPos(this RectTransform target, Vector2 endValue, float duration, bool snapping = false) =>
            new ValueTweener<Vector2>(target, () => target.anchoredPosition, x => target.anchoredPosition = snapping ? new Vector2((float)Math.Round(x.x), (float)Math.Round(x.y)) : x,
                endValue, duration, Lerp.Vector2, (a, b) => Lerp.Vector3Distance(a, b));

        public static Tweener DOAnchorPosY(this RectTransform target, float endValue, float duration, bool snapping = false) =>
            ShortcutExtensions.FloatTween(target, () => target.anchoredPosition.y,
                y => target.anchoredPosition = new Vector2(target.anchoredPosition.x, y), endValue, duration, snapping);

        public static Tweener DOAnchorPos3D(this RectTransform target, Vector3 endValue, float duration, bool snapping = false) =>
            ShortcutExtensions.Vector3Tween(target, () => target.anchoredPosition3D, x => target.anchoredPosition3D = x, endValue, duration, snapping);
    }
}
