/*
 * Each time entities gain the AbilitySpot flag during an endless stage, decides whether to turn
 * each spot into an ability token collectible. The spawn chance is the stage's base ability-token
 * probability plus a cumulative bonus stored on the world entity. A failed roll adds the stage
 * probability to that bonus, and a successful roll converts the entity and removes the bonus. The
 * stage probability comes from the endless stages balancing map, keyed by the current stage id
 * minus the difficulty level.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;

namespace Selrolor.MinisRun {
    public class WorldAbilityTokenSpawnSystem : ReactiveSystem<GameEntity>
    {
        readonly GameContext gameContext;
        readonly StateContext stateContext;

        public WorldAbilityTokenSpawnSystem(Contexts contexts) : base(contexts.game)
        {
            gameContext = contexts.game;
            stateContext = contexts.state;
        }

        protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
        {
            return context.CreateCollector(GameMatcher.AbilitySpot);
        }

        protected override bool Filter(GameEntity entity)
        {
            // A current stage must exist on the world because GetStageProbability reads it.
            return entity.isAbilitySpot && gameContext.worldEntity.hasEndlessCurrentStage;
        }

        protected override void Execute(List<GameEntity> entities)
        {
            foreach (GameEntity entity in entities)
            {
                ChangeToAbilityIfNeeded(entity);
            }
        }

        private void ChangeToAbilityIfNeeded(GameEntity entity)
        {
            // Misses accumulate, so the chance climbs until a spawn, e.g. with stage probability
            // 0.2 the thresholds are 0.2, then 0.4, then 0.6.
            if (ShouldSpawnToken())
            {
                SwitchTokens(entity);
                ClearProbability();
            }
            else
            {
                IncreaseProbability();
            }

        }

        private bool ShouldSpawnToken()
        {
            float cumulatedProbability = GetCumulatedProbability();
            float stageProbability = GetStageProbability();

            // Float Random.Range includes both ends, so a threshold of 1 or more always spawns.
            float randomChance = Random.Range(0f, 1f);

            return randomChance <= (cumulatedProbability + stageProbability);
        }


        private void ClearProbability()
        {
            GameEntity world = gameContext.worldEntity;

            if (world.hasAbilityTokenSpawnProbability)
            {
                world.RemoveAbilityTokenSpawnProbability();
            }
        }
        private void IncreaseProbability()
        {
            GameEntity world = gameContext.worldEntity;
            
            float cumulatedProbability = GetCumulatedProbability();
            float stageProbability = GetStageProbability();

            world.ReplaceAbilityTokenSpawnProbability(cumulatedProbability + stageProbability);
        }

        private float GetCumulatedProbability()
        {
            // A missing component means there is no accumulated bonus, which is also the state
            // right after a spawn.
            return gameContext.worldEntity.hasAbilityTokenSpawnProbability ? gameContext.worldEntity.abilityTokenSpawnProbability.Probability : 0;
        }

        private float GetStageProbability()
        {
            GameEntity world = gameContext.worldEntity;

            // The balancing key is the stage id offset by the difficulty level, e.g. stage 5 at
            // level 2 reads key 3; a key missing from the map throws KeyNotFoundException.
            int distanceToStage = world.endlessCurrentStage.StageId - world.difficulty.CurrentLevel;

            return stateContext.balancingDataEntity.endlessStagesBalancingData.Map[distanceToStage].Abilitytokenprobability;
        }

        private void SwitchTokens(GameEntity entity)
        {
            CollectablesSettingsSO settings = SettingsService.GetSetting<CollectablesSettingsSO>();
            CollectablesSettingsSO.CollectableSettings data = settings.GetSettings(CollectibleType.AbilityToken);

            // Overwrites the spot's collectible type, asset path, score-token flag, sparkle and
            // sound with the AbilityToken settings.
            entity.ReplaceCollectibleData(CollectibleType.AbilityToken);
            entity.ReplaceAsset($"LevelElements/{data.prefabName}");
            entity.isScoreToken = data.isScoreToken;
            entity.ReplaceSparkle(data.sparkleName);
            entity.ReplaceCollectSound(data.collectSound);

            // Stamina, score and coin components are kept only when the settings give a positive
            // amount, so amounts left over from the spot's previous collectible type are removed.
            if (data.staminaAmount > 0)
                entity.ReplaceCollectibleStamina(data.staminaAmount);
            else
                if (entity.hasCollectibleStamina)
                    entity.RemoveCollectibleStamina();

            if (data.scoreAmount > 0)
                entity.ReplaceCollectibleScore(data.scoreAmount);
            else
                if (entity.hasCollectibleScore)
                    entity.RemoveCollectibleScore();

            if (data.coinAmount > 0)
                entity.ReplaceCollectibleCoin(data.coinAmount);
            else
                if (entity.hasCollectibleCoin)
                    entity.RemoveCollectibleCoin();

            // Clears every other collectible role flag so the entity acts only as an ability
            // collectible.
            entity.isCollectibleUpgradeScore = entity.isCollectibleScoreMultiplier = entity.isCollectibleSpeedUp = entity.isCollectibleGiantToken = entity.isCollectibleMagnet = entity.isRewardSpot = false;
            entity.isCollectibleAbility = true;
        }
    }
}
