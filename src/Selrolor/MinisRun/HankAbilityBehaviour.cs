/*
 * Runs the dust effects of an ability while it is active. StartAnimation activates the object and
 * starts a per-frame loop; StopAnimation ends the loop, plays the collapse particles and
 * deactivates the object 1.5 s later. While the player is grounded, the loop plays the dust-behind
 * particles, first only after 0.5 s and then again whenever they stop. In the air those particles
 * are stopped and cleared. The loop ends by itself once the player entity loses its animator view
 * link.
 */
using System.Collections;
using UnityEngine;

namespace Selrolor.MinisRun
{
	public class HankAbilityBehaviour : MonoBehaviour
	{
		public Collider2D TriggerCollider;
		[SerializeField]
		private ParticleSystem dustBehindParticlesInit;
		[SerializeField]
		private ParticleSystem collapseParticlesInit;

		private Coroutine animationCoroutine;
		private Coroutine endCoroutine;

		private bool playedBehindParticlesInit;
		private float timer;

		private GameEntity playerEntity
		{
			get
			{
				return Contexts.sharedInstance.game.playerEntity;
			}
		}

		void Start()
		{
			// Starts inactive; StartAnimation is what turns it on.
			gameObject.SetActive(false);
		}

		public void StartAnimation()
		{
			// Calls while the loop is running are ignored, so the timer and the first-play flag
			// reset only on a fresh start.
			if (animationCoroutine == null)
			{
				playedBehindParticlesInit = false;
				timer = 0;
				gameObject.SetActive(true);
				StopAndClearParticles();
				// Cancels a pending delayed deactivation, so a quick restart is not switched off
				// by an earlier StopAnimation.
				StopEndCoroutine();
				animationCoroutine = StartCoroutine(AbilityAnimationLoop());
			}
		}

		public void StopAnimation()
		{
			StopAnimationCoroutine();
			StopAndClearParticles();
			collapseParticlesInit.Play();
			DisableObjectWithDelay();
		}

		private void DisableObjectWithDelay()
		{
			// Unity cannot start a coroutine on an inactive object, so the delayed disable is only
			// scheduled while active in the hierarchy.
			if (gameObject.activeInHierarchy)
			{
				StopEndCoroutine();
				endCoroutine = StartCoroutine(DisableAbilityObject());
			}
		}

		private void StopAndClearParticles()
		{
			dustBehindParticlesInit.Stop();
			dustBehindParticlesInit.Clear();
			collapseParticlesInit.Stop();
			collapseParticlesInit.Clear();
		}

		void StopEndCoroutine()
		{
			if (endCoroutine != null)
			{
				StopCoroutine(endCoroutine);
				endCoroutine = null;
			}
		}

		void StopAnimationCoroutine()
		{
			if (animationCoroutine != null)
			{
				StopCoroutine(animationCoroutine);
				animationCoroutine = null;
			}
		}

		IEnumerator AbilityAnimationLoop()
		{
			while (playerEntity.hasViewLinkAnimator)
			{
				CalculateTimer();
				PlayParticlesBehind();
				yield return 0;
			}
			// Clearing the handle lets a later StartAnimation begin a new loop.
			animationCoroutine = null;
		}

		IEnumerator DisableAbilityObject()
		{
			yield return new WaitForSeconds(1.5f);
			gameObject.SetActive(false);
			endCoroutine = null;
		}

		void PlayParticlesBehind()
		{
			if (playerEntity.hasGrounded)
			{
				EmitParticlesBehind();
			}
			else if (!dustBehindParticlesInit.isStopped)
			{
				dustBehindParticlesInit.Stop(true, ParticleSystemStopBehavior.StopEmittingAndClear);
			}
		}

		void EmitParticlesBehind()
		{
			if (!playedBehindParticlesInit)
			{
				// Example: if the player lands at 0.3 s, dust waits until the timer reaches 0.5 s;
				// the timer also counts while airborne.
				bool playParticlesNow = timer >= 0.5f;
				if (playParticlesNow)
				{
					dustBehindParticlesInit.Play();
					playedBehindParticlesInit = true;
				}
			}
			else if (dustBehindParticlesInit.isStopped)
			{
				dustBehindParticlesInit.Play();
			}
		}

		void CalculateTimer()
		{
			timer += Time.deltaTime;
		}
	}
}
