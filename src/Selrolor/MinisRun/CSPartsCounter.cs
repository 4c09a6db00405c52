/*
 * Shows a parts counter as "owned/needed" with grouped digits. SetData writes the text at once and
 * stops any animation. Animate starts a count from the old to the new value, which Update advances
 * over _countingTime seconds of scaled time.
 */
using DG.Tweening;
using TMPro;
using UnityEngine;

namespace Selrolor.MinisRun
{
	public class CSPartsCounter : MonoBehaviour
	{
		[SerializeField]
		private TextMeshProUGUI _counter;
		[SerializeField]
		private float _countingTime;
		[SerializeField]
		private float _punchStrength;

		private bool _isAnimated;

		private float _oldValue;
		private float _newValue;
		private float _currentValue;

		private int _neededParts;

		private int _prevValueInt;
		private float _punchDuration = 0.1f;

		private float _timer;
		private int _punchThreshold;

		private Tweener _punchCounterTween;

		private void Update()
		{
			if (_isAnimated)
			{
				_timer += Time.deltaTime;

				var t = _timer / _countingTime;

				// Mathf.Lerp clamps t to 1, so past _countingTime the value rests on _newValue and
				// the check below ends the animation.
				_currentValue = Mathf.Lerp(_oldValue, _newValue, t);
				var currentValueInt = Mathf.RoundToInt(_currentValue);

				_counter.text = "<color=\"white\">" + NumbersHelper.GetNumberSplitedBySpaces(currentValueInt) + "</color>/" + NumbersHelper.GetNumberSplitedBySpaces(_neededParts);

				// Punches each time the shown value falls by at least _punchThreshold; a running
				// punch completes first so scales don't compound.
				if (_prevValueInt - currentValueInt >= _punchThreshold)
				{
					if (_punchCounterTween != null)
					{
						_punchCounterTween.Complete();
					}

					_punchCounterTween = transform.DOPunchScale(Vector3.one * _punchStrength, _punchDuration, 1, 1f);

					_prevValueInt = currentValueInt;
				}

				if (currentValueInt == Mathf.RoundToInt(_newValue))
				{
					_isAnimated = false;
				}
			}
		}

		public void SetData(int ownedParts, int neededParts, bool enoughPartsToUpgrade)
		{
			_counter.text = "<color=\"white\">" + NumbersHelper.GetNumberSplitedBySpaces(ownedParts) + "</color>/" + NumbersHelper.GetNumberSplitedBySpaces(neededParts);

			_isAnimated = false;
		}

		public void Animate(int oldOwnedPartsValue, int newOwnedPartsValue, int newNeededParts)
		{
			_isAnimated = true;
			_timer = 0;

			_oldValue = _currentValue = _prevValueInt = oldOwnedPartsValue;
			_newValue = newOwnedPartsValue;
			_neededParts = newNeededParts;

			// With _countingTime 1, a drop from 100 to 50 gives 50 / (1 / 0.1) = 5. A rising count
			// makes this negative, so it clamps to 1.
			_punchThreshold = Mathf.Max(1, Mathf.RoundToInt((_oldValue - _newValue) / (_countingTime / _punchDuration)));
		}
	}
}
