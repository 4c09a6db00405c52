/*
 * Spawns a short burst of prefab copies that fly along a curved path through the centers of a list
 * of UI rects, then destroys its own game object. Set the properties before calling StartEffect.
 * StartEffect launches a coroutine that waits 0.3 s, then spawns the copies 0.1 s apart. Each copy
 * follows a Catmull-Rom path while scaling up from half size, and Callback is invoked as each copy
 * finishes. All waits and tweens use unscaled time, so the effect still plays when the time scale
 * is zero.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

namespace Selrolor.MinisRun
{
    public class FlyingElementEffect : MonoBehaviour
    {
        private float uiEffecDelay = 0.1f;

        public GameObject ElementPrefab { get; set; }
        public List<RectTransform> PathPoints { get; set; }
        public int ElementsAmount { get; set; }
        public float EffectDuration { get; set; }
        public Action Callback { get; set; }
        public AnimationCurve CurveZ { get; set; }

        public void StartEffect()
        {
            // StartCoroutine cannot run on an inactive object, so the call stops here with a
            // warning.
            if (!gameObject.activeInHierarchy)
            {
                Debug.LogWarning("[FlyingEffect] Object is disabled", this);
                return;
            }

            StartCoroutine(EffectCoroutine());
        }

        private IEnumerator EffectCoroutine()
        {
            if (ElementPrefab == null)
            {
                Debug.LogWarning("[FlyingEffect] Prefab was not defined", this);
                yield break;
            }

            if (PathPoints == null)
            {
                Debug.LogWarning("[FlyingEffect] Path points were not defined", this);
                yield break;
            }

            // Clamped to 1..10 and written back to the property, so 0 becomes 1 and 25 becomes 10.
            ElementsAmount = Mathf.Clamp(ElementsAmount, 1, 10);

            yield return new WaitForSecondsRealtime(0.3f);

            for (int i = 0; i < ElementsAmount; i++)
            {
                ExecutionEffect(PathPoints);
                yield return new WaitForSecondsRealtime(uiEffecDelay);
            }

            // The copies are parented under the last path point, not under this object, so
            // destroying it here leaves their tweens running.
            Destroy(gameObject);
        }

        private void ExecutionEffect(List<RectTransform> targets)
        {
            if (targets == null || targets.Count == 0 || targets[0] == null)
            {
                return;
            }

            var uiEffecInstance = Instantiate(ElementPrefab);

            var points = GetPathPoints(targets);
            // Index of the last point, which becomes the copy's parent; with a single point this
            // is index 0.
            var end = targets.Count > 1 ? targets.Count - 1 : 0;

            var position = targets[0].TransformPoint(targets[0].rect.center);
            // The world position is set before reparenting, and SetParent keeps world position, so
            // the copy stays on the first point's center. Local scale is then reset to one, and
            // SetAsFirstSibling draws the copy behind the parent's other children.
            uiEffecInstance.transform.position = position;
            uiEffecInstance.transform.SetParent(targets[end]);
            uiEffecInstance.transform.localScale = Vector3.one;
            uiEffecInstance.transform.SetAsFirstSibling();

            if (CurveZ == null)
            {
                uiEffecInstance.transform.DOScale(0.5f, EffectDuration).From().SetUpdate(true);
            }
            else
            {
                uiEffecInstance.transform.DOScale(0.5f, EffectDuration).SetEase(CurveZ).From().SetUpdate(true);
            }

            // The path resolution of 10 sets how finely DOTween samples each segment. Callback
            // fires once per copy, so with ElementsAmount 5 it runs five times.
            uiEffecInstance.transform.DOPath(
                    points, EffectDuration, PathType.CatmullRom, PathMode.Full3D, 10)
                .OnComplete(() =>
                {
                    Callback?.Invoke();
                    Destroy(uiEffecInstance.gameObject);
                })
                .SetUpdate(true);
        }

        /// <summary>
        /// Converts each non-null target's rect center to world space, keeping list order. Null
        /// entries are skipped, so the array can be shorter than the list.
        /// </summary>
        private Vector3[] GetPathPoints(List<RectTransform> targets)
        {
            var points = new List<Vector3>();

            foreach (var elem in targets)
            {
                if (elem != null)
                {
                    var point = elem.TransformPoint(elem.rect.center);
                    points.Add(point);
                }
            }

            return points.ToArray();
        }
    }
}
