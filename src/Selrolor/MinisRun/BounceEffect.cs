/*
 * Tweens this transform's scale to punch along a supplied curve, or without a curve plays a
 * DOTween scale punch with vibrato 10 and elasticity 1.
 */
using DG.Tweening;
using UnityEngine;

namespace Selrolor.MinisRun
{
	public class BounceEffect : MonoBehaviour
	{
		public void Show(Vector3 punch, float duration, AnimationCurve animationCurve = null)
		{
			if(animationCurve != null)
			{
				transform.DOScale(punch, duration).SetEase(animationCurve);
			}
			else
			{
				transform.DOPunchScale(punch, duration, 10, 1);
			}
		}
	}
}
