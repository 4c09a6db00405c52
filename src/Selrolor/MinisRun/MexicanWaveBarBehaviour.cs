/*
 * Base behaviour that punches the scale of a row of bars one after another, producing a wave. Each
 * bar's strength is interpolated from the first value to the last, and its start is delayed by a
 * fixed step per index. Running tweens are tracked per bar, so a new punch on a bar first
 * completes the old one.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

namespace Selrolor.MinisRun
{
    public class MexicanWaveBarBehaviour : MonoBehaviour
    {
        private Dictionary<Transform, Tweener> _tweensDict;

        protected void Awake()
        {
            _tweensDict = new Dictionary<Transform, Tweener>();
        }

        protected void PunchBarsIfPossible(List<GameObject> bars, float animationDelay, float singlePunchDuration,
            float inBetweenPunchesOffset, float firstPunchStrength, float lastBarStrength)
        {
            for (int i = 0; i < bars.Count; i++)
            {
                // Example: 5 bars, strengths 1 to 0.2, offset 0.1. Bar 2 gets progress 0.5,
                // strength 0.6 and delay animationDelay + 0.2. A lone bar gets progress 0 and the
                // first strength.
                var progress = bars.Count > 1 ? (float) i / (bars.Count - 1) : 0f;
                var punchStrength = Mathf.Lerp(firstPunchStrength, lastBarStrength, progress);
                PunchSingleBarIfNeeded(bars[i].transform, punchStrength, singlePunchDuration,
                    animationDelay + inBetweenPunchesOffset * i);
            }
        }

        private void PunchSingleBarIfNeeded(Transform bar, float punchStrength, float punchDuration, float punchDelay)
        {
            if (!_tweensDict.ContainsKey(bar))
            {
                var tween = bar.DOPunchScale(Vector3.one * punchStrength, punchDuration, 1, 1f).SetDelay(punchDelay);
                tween.OnComplete(() =>
                {
                    if (_tweensDict.ContainsKey(bar))
                    {
                        _tweensDict.Remove(bar);
                    }
                });
                // The entry stays until the tween completes, which lets a later call on the same
                // bar find it and complete it first.
                _tweensDict.Add(bar, tween);
            }
            else
            {
                _tweensDict[bar].Complete();
                _tweensDict.Remove(bar);
                PunchSingleBarIfNeeded(bar, punchStrength, punchDuration, punchDelay);
            }
        }
    }
}
