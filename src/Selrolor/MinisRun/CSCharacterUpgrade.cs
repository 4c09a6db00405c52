/*
 * Plays the staged upgrade reveal on the character panel. ShowUpgradeAnimation starts every step
 * at once. Each step schedules DOTween delayed calls with delays from
 * SettingsCharacterUpgradeAnimSO, so the delay values set the on-screen order, not the call order.
 * The delays ignore time scale and run on independent update, so the sequence plays even with
 * Time.timeScale at 0.
 */
using System;
using DG.Tweening;
using Selrolor.MinisRun;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Selrolor.MinisRun
{
	[Serializable]
	public class CSCharacterUpgrade
	{
		[SerializeField] private CSAbilityBar abilityBar;
		[SerializeField] private CSAbilityDisplay abilityDisplay;
		[SerializeField] private CanvasParticleEmitter particles;
		[SerializeField] private CanvasParticleEmitter popupParticles;
		[SerializeField] protected CSName regularNameText;
		
		// effects
		[Header("Effects")]
		[SerializeField]
		private BounceEffect _popupBounceEffect;
		[SerializeField]
		private HorizontalShineEffect _ribbonShineEffect;
		[SerializeField]
		private BounceEffect _abilityBarBounceEffect;
		[SerializeField]
		private BounceEffect _abilityDescriptionBounceEffect;
		[SerializeField] private TextMeshProUGUI superAbilityText;
		[SerializeField] private GameObject superAbilityArrow;

		public void ShowUpgradeAnimation(CSCharacterData newCharData, CSCharacterData characterBeforeUpgrade)
		{
			// Read from the pre-upgrade data so the ability bar can animate from the old duration
			// to the new one.
			var oldStamina = characterBeforeUpgrade.GetCurrentUpgradeAbilityDuration();
			var ownedParts = newCharData.OwnedParts;
			var neededParts = newCharData.GetNextUpgradeCostParts();
			var enoughPartsToUpgrade = ownedParts >= neededParts;
			// Level is 1-based, so new level N reads Upgrades[N - 1].
			var upgradeData = newCharData.Upgrades[newCharData.Level - 1];
			// Gain of the following upgrade, passed to the bar as its preview increase.
			var staminaUpgradeIncrease = newCharData.GetNextUpgradeAbilityDuration() - newCharData.GetCurrentUpgradeAbilityDuration();

			ShowPopupAnimation();
			ShowPopupParticles();
			ShowAbilityBarAnimation(newCharData, oldStamina, staminaUpgradeIncrease, enoughPartsToUpgrade);
			ShowAbilityDisplayAnimation(newCharData, upgradeData);
			ShowNameAnimation(newCharData);
			ShowCharacterParticles();
			ShowSuperAbilityDisplayAnimation(newCharData);
		}

		/// <summary>
		/// This class is not a MonoBehaviour, so Unity does not call this; its owner must. With no
		/// emitter assigned it returns; otherwise it stops emission and deletes live particles.
		/// </summary>
		public void OnDisable()
		{
			if (particles == null)
			{
				return;
			}

			particles.StopEmitter();
			particles.DeleteAllParticles();
		}

		private void ShowPopupAnimation()
		{
			var settings = SettingsService.GetSetting<SettingsCharacterUpgradeAnimSO>();

			// Punches the popup uniformly by PopupBouncePunch after PopupBounceEffectDelay, shaped
			// by the shared curve.
			var popupDelayTween = DOVirtual
				.DelayedCall(settings.PopupBounceEffectDelay, () => { _popupBounceEffect.Show(settings.PopupBouncePunch * Vector3.one, settings.PopupBounceEffectDuration, settings.BouncePunchAnimationCurve); }, true)
				.SetUpdate(true);
		}

		private void ShowPopupParticles()
		{
			var settings = SettingsService.GetSetting<SettingsCharacterUpgradeAnimSO>();
			var popupParticlesStartTweenDelay = DOVirtual
				.DelayedCall(settings.PopupParticlesStartTime, () =>
				{
					popupParticles.StartEmitter();
				}, true)
				.SetUpdate(true);
		}

		private void ShowAbilityBarAnimation(CSCharacterData newCharData, float oldAbilityDuration, float upgradeAbilityDurationIncrease, bool enoughPartsToUpgrade)
		{
			var settings = SettingsService.GetSetting<SettingsCharacterUpgradeAnimSO>();
			// The bar animation and its field bounce each have their own delay and run
			// independently.
			var staminaBarDelayTween = DOVirtual
				.DelayedCall(settings.StaminaEffectDelay, () =>
				{
					// Animates from the old duration to the new current duration, with bounce
					// timing and strengths taken from settings.
					abilityBar.Animate(
						newCharData.Ability, 
						oldAbilityDuration, 
						newCharData.GetCurrentUpgradeAbilityDuration(), 
						upgradeAbilityDurationIncrease, 
						enoughPartsToUpgrade, 
						settings.StaminaBounceEffectDuration, 
						settings.StaminaBounceEffectInBetweenPunchesOffset, 
						settings.StaminaBounceEffectFirstBounceStrength, 
						settings.StaminaBounceEffectLastBounceStrength
					);
				}, true)
				.SetUpdate(true);

			var staminaFieldTween = DOVirtual
				.DelayedCall(settings.StaminaFieldBounceDelay, () =>
				{
					_abilityBarBounceEffect.Show(settings.StaminaFieldBouncePunch * Vector3.one, settings.StaminaFieldBounceDuration, settings.BouncePunchAnimationCurve);
				}, true)
				.SetUpdate(true);
		}

		private void ShowAbilityDisplayAnimation(CSCharacterData newCharData, CharactersUpgradesBalancingData upgradeData)
		{
			var settings = SettingsService.GetSetting<SettingsCharacterUpgradeAnimSO>();
			var abilityFieldTween = DOVirtual
				.DelayedCall(settings.AbilityBounceEffectDelay, () =>
				{
					_abilityDescriptionBounceEffect.Show(settings.AbilityBouncePunch * Vector3.one, settings.AbilityBounceEffectDuration, settings.BouncePunchAnimationCurve);
				}, true)
				.SetUpdate(true);

			// The ability text switches to the new level's parameter and duration after its own
			// delay, apart from the field bounce.
			var abilityDisplaytweenDelay = DOVirtual
				.DelayedCall(settings.AbilityChangeTextDelay, () =>
				{
					abilityDisplay.SetData(newCharData.Ability, new CSAbilityDisplay.AbilityInfo
					{
						Level = newCharData.Level,
						Parameter = upgradeData.Abilityparameter,
						Duration = upgradeData.Abilityduration,
						ChargingTime = 0
					});
				}, true)
				.SetUpdate(true);
		}

		private void ShowSuperAbilityDisplayAnimation(CSCharacterData newCharData)
		{
			var settings = SettingsService.GetSetting<SettingsCharacterUpgradeAnimSO>();
			// The 0.5 s and 0.8 s offsets place these steps after the matching ability bounce and
			// text change.
			var abilityFieldTween = DOVirtual
				.DelayedCall(settings.AbilityBounceEffectDelay + 0.5f, () =>
				{
					// Tweens the arrow's parent to AbilityBouncePunch on every axis over
					// AbilityBounceEffectDuration, using the shared curve.
					superAbilityArrow.transform.parent.transform.DOScale(settings.AbilityBouncePunch * Vector3.one, settings.AbilityBounceEffectDuration).SetEase(settings.BouncePunchAnimationCurve);;
				}, true)
				.SetUpdate(true);

			var abilityDisplaytweenDelay = DOVirtual
				.DelayedCall(settings.AbilityChangeTextDelay + 0.8f, () =>
				{
					// At max level the arrow is hidden, and this step does not show it again.
					if (newCharData.IsNextUpgradeAvailable())
					{
						superAbilityText.text = $"变身时间：{newCharData.GetCurrentUpgradeAbilityDuration().ToString()}秒           {newCharData.GetNextUpgradeAbilityDuration().ToString()}秒";
					}
					else
					{
						superAbilityText.text = $"变身时间：{newCharData.GetCurrentUpgradeAbilityDuration().ToString()}秒";
						superAbilityArrow.SetActive(false);
					}
				}, true)
				.SetUpdate(true);
		}

		private void ShowNameAnimation(CSCharacterData newCharData)
		{
			var settings = SettingsService.GetSetting<SettingsCharacterUpgradeAnimSO>();
			// Ribbon shine and name refresh use separate delays from settings.
			var ribbonEffectTween = DOVirtual
				.DelayedCall(settings.RibbonEffectsDelayAbilityPresent, () =>
				{
					_ribbonShineEffect.Show(settings.RibbonShineEffectDuration);
				}, true)
				.SetUpdate(true);

			var levelTextTween = DOVirtual
				.DelayedCall(settings.ChangeLevelTextEffectDelayAbilityPresent, () =>
				{
					regularNameText.SetData(newCharData.Name);
				}, true)
				.SetUpdate(true);
		}

		private void ShowCharacterParticles()
		{
			var settings = SettingsService.GetSetting<SettingsCharacterUpgradeAnimSO>();
			// Character particles start after CharacterParticlesStartTime; OnDisable stops them.
			var particlesStartTweenDelay = DOVirtual
				.DelayedCall(settings.CharacterParticlesStartTime, () =>
				{
					particles.StartEmitter();
				}, true)
				.SetUpdate(true);
		}
	}
}
