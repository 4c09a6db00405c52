/*
 * Runs each frame while the player holds UpgradeSingleScore and the world is not paused. It
 * converts at most one plain score token into an improved one. The token must lie in the far half
 * of the powerup's distance ahead of the player. The conversion builds a new level element from
 * the settings entry for the token's asset at an offset position and posts a particle request. It
 * also sets the powerup's duration to zero, so CalculateRemainingTime removes the component in the
 * same Execute. If no token is in range, the powerup simply counts down until it expires.
 */
using Entitas;
using UnityEngine;
using UnityEngine.UI;

namespace Selrolor.MinisRun {
    public class UpgradeSingleScorePowerupSystem : IExecuteSystem {
        private GameContext gameContext;
        private InputContext inputContext;
        private IGroup<GameEntity> scoreTokens;

        public UpgradeSingleScorePowerupSystem(Contexts contexts) {
            gameContext = contexts.game;
            inputContext = contexts.input;
            scoreTokens = gameContext.GetGroup(GameMatcher.CollectibleScore);
        }

        public void Execute() {
            if (CanExecute()) {
                ConvertScoreTokens();
                CalculateRemainingTime();
            }
        }

        private bool CanExecute() {
            GameEntity player = gameContext.playerEntity;
            GameEntity world = gameContext.worldEntity;
            // This reads playerEntity and worldEntity without null checks, so both must exist
            // while the system runs.
            return !world.isPaused && player.hasView && player.hasUpgradeSingleScore && !player.isDead;
        }

        private void ConvertScoreTokens() {
            // Only the far half of the distance counts. For player x 0 and Distance 10, tokens
            // must satisfy 5 < x < 10.
            float mininumRange = gameContext.playerEntity.view.gameObject.transform.position.x +
                                 gameContext.playerEntity.upgradeSingleScore.Distance * 0.5f;
            float maximumRange = gameContext.playerEntity.view.gameObject.transform.position.x
                                 + gameContext.playerEntity.upgradeSingleScore.Distance;

            // The first match in the group's enumeration order is converted and the loop stops, so
            // one token is converted at most per frame and per powerup.
            foreach (GameEntity entity in scoreTokens.GetEntities())
            {
                if (IsScoreTokenConvertible(entity, mininumRange, maximumRange))
                {
                    ConvertScoreTokenInRange(entity);
                    break;
                }
            }
        }

        private bool IsScoreTokenConvertible(GameEntity entity, float minRange, float maxRange)
        {
            return entity.hasView && 
                   entity.isScoreToken && 
                   !entity.isImprovedScoreToken &&
                   IsInEffectRange(entity, minRange, maxRange);
        }

        private void ConvertScoreTokenInRange(GameEntity entity)
        {
            string assetName = entity.asset.name.Replace("LevelElements/", string.Empty);
            var levelElement = GetCorrectLevelElement(assetName);

            // With no matching level element, nothing is spawned, but the token is still marked
            // and the powerup still ends.
            if (levelElement != null) {
                var improvedScoreToken = CreateImprovedScoreTokenData(levelElement, entity);
                gameContext.CreateLevelElement(improvedScoreToken, false);
                AddParticleEffects(improvedScoreToken.Position);
            }

            entity.isImprovedScoreToken = true;
            // A zero duration makes the following CalculateRemainingTime drop below zero and
            // remove the powerup in the same Execute.
            gameContext.playerEntity.upgradeSingleScore.Duration = 0;
        }

        private LevelElementData CreateImprovedScoreTokenData(LevelElement levelElement, GameEntity entity)
        {
            // Unlike UpgradeScorePowerupSystem, IsReplacedScoreToken is not set here, so it is
            // left as the constructor sets it.
            var improvedScoreToken = new LevelElementData(levelElement.Data);
            improvedScoreToken.Position = entity.position.Value + 
                                        SettingsService.GetSetting<SettingsPowerupsSO>().ImprovedScorePosOffest;
            improvedScoreToken.AssetName = levelElement.name;
            improvedScoreToken.Collectible.IsImprovedScoreToken = true;
            return improvedScoreToken;
        }

        private void AddParticleEffects(Vector3 position) {
            InputEntity inputEntity = inputContext.CreateEntity();
            inputEntity.isInput = true;
            inputEntity.AddCreateParticles(position);
        }

        private void CalculateRemainingTime() {
            // The countdown only runs while CanExecute passes, so a paused world or a dead player
            // freezes it.
            gameContext.playerEntity.upgradeSingleScore.Duration -= GameTime.UnscaledDeltaTime;
            if (gameContext.playerEntity.upgradeSingleScore.Duration <= 0f) {
                gameContext.playerEntity.RemoveUpgradeSingleScore();
            }
        }
        

        private LevelElement GetCorrectLevelElement(string assetName) {
            return SettingsService.GetSetting<LevelElementsAssetsSettingsSO>().GetLevelElement(assetName);
        }

        private bool IsInEffectRange(GameEntity entity, float minRange, float maxRange) {
            // Bounds are exclusive, and tokens without a Position component never qualify.
            return entity.hasPosition && entity.position.Value.x > minRange && entity.position.Value.x < maxRange;
        }
    }
}
