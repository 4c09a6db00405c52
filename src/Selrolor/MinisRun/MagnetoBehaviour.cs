/*
 * Drives ability effects through the static callbacks on CharacterAnimatorAbilityStateEvents, set
 * while enabled and cleared on disable. On ability start it plays the fireworks for
 * FireworksDuration. After their configured delays it starts the thunder and wand animations and
 * turns on the headlight. On ability end the wand effect and headlight are hidden at once. Each
 * effect is optional and skipped when unassigned.
 */
using DG.Tweening;
using UnityEngine;

namespace Selrolor.MinisRun
{
	public class MagnetoBehaviour : MonoBehaviour
	{
		[SerializeField] ParticleSystem Fireworks;
		[SerializeField] Animator ArmourThunders;
		[SerializeField] Animator WandEffects;
		[SerializeField] GameObject Headlight;

		[SerializeField] private float FireworksDuration;
		[SerializeField] private float ArmourThundersDelay;
		[SerializeField] private float WandEffectsDelay;
		[SerializeField] private float HeadlightDelay;

		private void Start()
		{
			HideHeadlight();
		}

		private void OnEnable()
		{
			// Assignment replaces any handlers already set, so only the most recently enabled
			// instance receives events; disabling any instance clears them for all.
			CharacterAnimatorAbilityStateEvents.OnAbilityStarted = OnAbilityStarted;
			CharacterAnimatorAbilityStateEvents.OnAbilityLooped = OnAbilityLooped;
			CharacterAnimatorAbilityStateEvents.OnAbilityEnded = OnAbilityEnded;
		}

		private void OnDisable()
		{
			CharacterAnimatorAbilityStateEvents.OnAbilityStarted = null;
			CharacterAnimatorAbilityStateEvents.OnAbilityLooped = null;
			CharacterAnimatorAbilityStateEvents.OnAbilityEnded = null;
		}

		private void OnAbilityStarted()
		{
			ShowFireworks();
			ShowArmourThunders();
			ShowWandEffects();
			ShowHeadlight();
		}

		private void OnAbilityLooped()
		{

		}

		private void OnAbilityEnded()
		{
			// Thunders are not hidden here, and delayed calls scheduled at start can still fire
			// after the ability has ended.
			HideWandEffect();
			HideHeadlight();
		}

		private void ShowFireworks()
		{
			if (Fireworks == null)
			{
				return;
			}

			Fireworks.Play();
			// This and the other delayed calls ignore Unity's time scale.
			DOVirtual.DelayedCall(FireworksDuration, Fireworks.Stop, true);
		}

		private void ShowArmourThunders()
		{
			if (ArmourThunders == null)
			{
				return;
			}

			DOVirtual.DelayedCall(ArmourThundersDelay, () =>
			{
				ArmourThunders.Play("Thunderbolts");
			}, true);
		}

		private void ShowWandEffects()
		{
			if (WandEffects == null)
			{
				return;
			}

			DOVirtual.DelayedCall(WandEffectsDelay, () =>
			{
				WandEffects.Play("Start");
			}, true);
		}

		private void HideWandEffect()
		{
			if (WandEffects == null)
			{
				return;
			}

			WandEffects.Play("Hidden");
		}

		private void ShowHeadlight()
		{
			if (Headlight == null)
			{
				return;
			}

			DOVirtual.DelayedCall(HeadlightDelay, () =>
			{
				Headlight.SetActive(true);
			}, true);
		}

		private void HideHeadlight()
		{
			if (Headlight == null)
			{
				return;
			}

			Headlight.SetActive(false);
		}
	}
}
