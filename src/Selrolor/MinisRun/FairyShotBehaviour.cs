/*
 * Plays the fairy-shot effect every time the object is enabled. It shows the circles and star,
 * plays the splash particles, starts the animator state and bobs the effect holder up and down.
 * Hide turns off the circles, star and particles but leaves the bounce tween running.
 */
using DG.Tweening;
using UnityEngine;

namespace Selrolor.MinisRun
{
	public class FairyShotBehaviour : MonoBehaviour
	{
		private const string ANIMATION_NAME = "fairy_shot";

		[SerializeField]
		private Transform effectHolder;
		[SerializeField]
		private Transform circles;
		[SerializeField]
		private Transform star;
		[SerializeField]
		private Animator animator;
		[SerializeField]
		private ParticleSystem splashParticle;

		private Tweener tween;

		public void Hide()
		{
			ActivateElements(false);
		}

		private void OnEnable()
		{
			ActivateElements(true);
			StartBouncing();
			StartAnimation();
		}

		private void ActivateElements(bool active)
		{
			circles.gameObject.SetActive(active);
			star.gameObject.SetActive(active);
			if (active)
			{
				splashParticle.Play();
			}
			else
			{
				splashParticle.Stop();
			}
		}

		private void StartBouncing()
		{
			// The previous tween is killed first, so repeated enables do not stack loops.
			if (tween != null)
			{
				tween.Kill(false);
			}
			effectHolder.localPosition = Vector3.zero;
			// The holder is reset to the origin first, so this is always a 0.2 s linear yoyo
			// between y 0 and y 1 that loops forever.
			tween =
				effectHolder.DOLocalMove(
						new Vector2(effectHolder.localPosition.x, effectHolder.localPosition.y + 1.0f), 0.2f)
					.SetEase(Ease.Linear).SetLoops(-1, LoopType.Yoyo);
		}

		private void StartAnimation()
		{
			animator.Play(ANIMATION_NAME);
		}
	}
}
