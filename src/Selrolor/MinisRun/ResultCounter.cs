/*
 * Counts a TextMeshPro label up from 0 to a target over a set duration, shaped by an animation
 * curve and driven by unscaled time, then calls an optional callback once. Show resets the count
 * and starts it, and Update advances it each frame until it is done.
 */
using System;
using TMPro;
using UnityEngine;

namespace Selrolor.MinisRun
{
	public class ResultCounter : MonoBehaviour
	{
#pragma warning disable
		[SerializeField]
		private TextMeshProUGUI CounterValue;
#pragma warning restore
		private int _counterValue;
		private int _targetValue;
		private float _counterTimer;
		private float _animDuration;
		private AnimationCurve _animCurve;
		private Action _callback;
		private bool _isFinished = true;

		public void Show(int targetValue, AnimationCurve animCurve, float animDuration, Action callback = null)
		{
			gameObject.SetActive(true);

			_isFinished = false;
			_counterValue = 0;
			_counterTimer = 0;
			CounterValue.text = NumbersHelper.GetNumberSplitedBySpaces(_counterValue);

			_targetValue = targetValue;
			_animCurve = animCurve;
			_animDuration = animDuration;
			_callback = callback;
		}

		private void Update()
		{
			if (_isFinished)
				return;

			_counterTimer += GameTime.UnscaledDeltaTime;
			// The curve output scales the target: with a target of 1000 and the curve at 0.5, the
			// label shows 500. The count ends only when this value reaches the target.
			_counterValue = Mathf.RoundToInt(_targetValue * _animCurve.Evaluate(_counterTimer / _animDuration));

			if (_counterValue >= _targetValue)
			{
				_counterValue = _targetValue;
				_isFinished = true;

				if (_callback != null)
					_callback.Invoke();
			}

			CounterValue.text = NumbersHelper.GetNumberSplitedBySpaces(_counterValue);
		}

		public void Hide()
		{
			gameObject.SetActive(false);
		}
	}
}
