/*
 * Reacts when the companion entity gains a SetupAbility component. It strips every ability
 * component and timing helper the companion may carry, reads the companion data for the requested
 * character id, and adds the components for that character's ability type. Finally it removes
 * SetupAbility so the next request triggers again. The per-ability execute systems test these
 * components in their CanExecute checks, so this choice decides which of them runs, and missing
 * data or an empty upgrade list leaves the companion with no ability at all.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;

namespace Selrolor.MinisRun
{
    public class CompanionSetupAbilitySystem : ReactiveSystem<GameEntity>
    {
        private readonly GameContext _gameContext;
        private readonly StateContext _stateContext;

        public CompanionSetupAbilitySystem(Contexts contexts) : base(contexts.game)
        {
            _gameContext = contexts.game;
            _stateContext = contexts.state;
        }

        protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
        {
            // Fires on each addition of SetupAbility, and Filter then keeps only companion
            // entities.
            return context.CreateCollector(GameMatcher.SetupAbility.Added());
        }

        protected override bool Filter(GameEntity entity) => entity.isCompanion;

        protected override void Execute(List<GameEntity> entities)
        {
            var companionEntity = _gameContext.companionEntity;
            // Removal must come first because Entitas Add methods throw when the component is
            // already present, and a switch of ability would otherwise leave the old one active.
            RemoveExistingAbilities(companionEntity);
			AddCurrentAbility(companionEntity);

            // Removing the trigger component lets a later SetupAbility on the companion fire this
            // system again.
            companionEntity.RemoveSetupAbility();
        }

        private void RemoveExistingAbilities(GameEntity companionEntity)
        {
            if (companionEntity.hasAbilityCreateToken)
            {
                companionEntity.RemoveAbilityCreateToken();
            }

            if (companionEntity.hasAbilityResurrect)
            {
                companionEntity.RemoveAbilityResurrect();
            }

            if (companionEntity.isAbilityDragonBlast)
            {
                companionEntity.isAbilityDragonBlast = false;
            }
			// When the speedup ability is removed while the player's bar is full, the player's
			// SpeedUp duration is shortened by that bar's time left; for example, a duration of 5
			// with 3 left becomes 2.
			if (companionEntity.hasAbilitySpeedup)
            {
                companionEntity.RemoveAbilitySpeedup();
                GameEntity player = _gameContext.playerEntity;
                if (player.hasSpeedUp && Mathf.Approximately(player.abilityChargingProgress.PercentCharged, 1))
				{
                    player.speedUp.Duration -= player.abilityChargingProgress.TimeLeft;
                }
            }
            if (companionEntity.isAbilityRandomPowerup)
            {
                companionEntity.isAbilityRandomPowerup = false;
            }
            if (companionEntity.hasAbilityShield)
            {
                companionEntity.RemoveAbilityShield();
            }
            RemoveAbilityHelpers(companionEntity);
        }

        private void AddCurrentAbility(GameEntity companionEntity)
        {
            int charID = companionEntity.setupAbility.CharId;
            CSCompanionData charData = DataProviderHelper.GetCompData(charID);
			if (charData == null)
			{
				return;
			}

            // Only the first upgrade entry's balancing values are used.
            CompanionsUpgradesBalancingData abilityInfo = charData.Upgrades != null && charData.Upgrades.Count > 0 ? charData.Upgrades[0] : null;
            if(abilityInfo == null)
            {
                return;
            }

            switch (charData.Ability.ABILITYTYPE)
            {
                case AbilityType.CreateStamina:
                case AbilityType.CreateSpeedup:
                    // Starting the timer at a random point between 0 and the charge time staggers
                    // the first activation; for example, a charge time of 10 gives a first trigger
                    // anywhere within 10s, and later triggers every 10s.
                    companionEntity.AddAbilityTimer(UnityEngine.Random.Range(0f, abilityInfo.Abilitychargetime));
                    companionEntity.AddAbilityCreateToken(GetAvailableTokens(charData.Ability.ABILITYTYPE));
                    companionEntity.AddAbilityChargingTime(abilityInfo.Abilitychargetime);
                    break;
                case AbilityType.CreatePowerup:
                    companionEntity.AddAbilityTimer(UnityEngine.Random.Range(0f, abilityInfo.Abilitychargetime));
                    companionEntity.isAbilityRandomPowerup = true;
                    companionEntity.AddAbilityChargingTime(abilityInfo.Abilitychargetime);
                    break;
                case AbilityType.DragonBlast:
                    companionEntity.AddAbilityTimer(UnityEngine.Random.Range(0f, abilityInfo.Abilitychargetime));
                    companionEntity.isAbilityDragonBlast = true;
                    companionEntity.AddAbilityChargingTime(abilityInfo.Abilitychargetime);
                    companionEntity.AddAbilityDuration(abilityInfo.Abilityduration);
                    // DragonBlast and Shield get a zeroed charging progress because their systems
                    // require it and use PercentCharged to tell charging from active.
                    companionEntity.AddAbilityChargingProgress(0f, 0f);
                    break;
                case AbilityType.Revive:
                    companionEntity.AddAbilityResurrect(abilityInfo.Abilityparameter);
                    // Revive gets no timer, and its bar starts full.
                    companionEntity.AddAbilityChargingProgress(1f, 0f);
                    break;
                case AbilityType.Speedup:
                    companionEntity.AddAbilityTimer(UnityEngine.Random.Range(0f, abilityInfo.Abilitychargetime));
                    companionEntity.AddAbilitySpeedup(abilityInfo.Abilityparameter);
                    companionEntity.AddAbilityChargingTime(abilityInfo.Abilitychargetime);
                    break;
                case AbilityType.Shield:
                    companionEntity.AddAbilityTimer(UnityEngine.Random.Range(0f, abilityInfo.Abilitychargetime));
                    companionEntity.AddAbilityShield(abilityInfo.Abilityduration);
                    companionEntity.AddAbilityChargingTime(abilityInfo.Abilitychargetime);
                    companionEntity.AddAbilityChargingProgress(0f, 0f);
                    break;
            }
        }

        /// <summary>
        /// Returns token names for the two create-token abilities and null for other types;
        /// AddCurrentAbility only calls it from those two cases.
        /// </summary>
        List<string> GetAvailableTokens(AbilityType abilitytype)
        {
            switch (abilitytype)
            {
                case AbilityType.CreateStamina:
                    return new List<string>() { "SmallStaminaToken" };
                case AbilityType.CreateSpeedup:
                    return new List<string>() { "SpeedUpToken" };
                default:
                    return null;
            }
        }
		
		/// <summary>
		/// Clears the shared timing components so the next ability's Add calls do not find them
		/// already present.
		/// </summary>
		void RemoveAbilityHelpers(GameEntity companionEntity)
		{
			if (companionEntity.hasAbilityTimer)
			{
				companionEntity.RemoveAbilityTimer();
			}
			if (companionEntity.hasAbilityChargingProgress)
			{
				companionEntity.RemoveAbilityChargingProgress();
			}
			if (companionEntity.hasAbilityChargingTime)
            {
                companionEntity.RemoveAbilityChargingTime();
			}
			if (companionEntity.hasAbilityDuration)
            {
                companionEntity.RemoveAbilityDuration();
			}			
		}
    }
}
