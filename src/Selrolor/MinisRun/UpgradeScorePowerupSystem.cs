/*
 * Runs each frame while the player holds UpgradeScore and the world is not paused. Every plain
 * score token strictly ahead of the player within the powerup distance is swapped for an improved
 * one. For each match, a new level element is built from the settings entry for the token's asset,
 * offset by a configured amount and flagged improved, and a particle request is posted to the
 * input context. The original token is marked improved so it is never converted twice. The
 * powerup's duration is counted down and the component is removed at zero, which ends the effect.
 */
using Entitas;
using UnityEngine;

namespace Selrolor.MinisRun {
    public class UpgradeScorePowerupSystem : IExecuteSystem {
        private GameContext gameContext;
        private InputContext inputContext;
        private IGroup<GameEntity> scoreTokens;

        public UpgradeScorePowerupSystem(Contexts contexts) {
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
            // whenever the system runs.
            return !world.isPaused && player.hasView && player.hasUpgradeScore && !player.isDead;
        }

        private void ConvertScoreTokens() {
            // The window is the open interval (player x, player x + Distance). For example, player
            // x 4 and Distance 6 cover tokens with 4 < x < 10.
            float mininumRange = gameContext.playerEntity.view.gameObject.transform.position.x;
            float maximumRange = gameContext.playerEntity.view.gameObject.transform.position.x
                                 + gameContext.playerEntity.upgradeScore.Distance;
            foreach (GameEntity entity in scoreTokens.GetEntities()) {
                if (entity.hasView && entity.isScoreToken && !entity.isImprovedScoreToken &&
                    IsInEffectRange(entity, mininumRange, maximumRange)) {
                    // The LevelElements/ prefix is stripped to form the key for the level element
                    // settings lookup.
                    string assetName = entity.asset.name.Replace("LevelElements/", string.Empty);
                    var levelElement = GetCorrectLevelElement(assetName);
                    if (levelElement != null) {
                        // The new element keeps the settings data but is placed at the token
                        // position plus ImprovedScorePosOffest. It also carries over whether the
                        // source token was a replaced one.
                        var aux = new LevelElementData(levelElement.Data);
                        aux.Position = entity.position.Value +
                                       SettingsService.GetSetting<SettingsPowerupsSO>().ImprovedScorePosOffest;
                        aux.AssetName = levelElement.name;
                        aux.Collectible.IsImprovedScoreToken = true;
                        aux.Collectible.IsReplacedScoreToken = entity.isReplacedScoreToken;
                        gameContext.CreateLevelElement(aux, false);
                        AddParticleEffects(aux.Position);
                    }

                    // The token is marked even when no level element is found, so it is not looked
                    // up again on later frames.
                    entity.isImprovedScoreToken = true;
                }
            }
        }

        private void AddParticleEffects(Vector3 position) {
            InputEntity inputEntity = inputContext.CreateEntity();
            inputEntity.isInput = true;
            // Particles are requested as an input-context entity at the new token's position.
            inputEntity.AddCreateParticles(position);
        }

        private void CalculateRemainingTime() {
            // The countdown only runs while CanExecute passes, so a paused world or a dead player
            // freezes the remaining time.
            gameContext.playerEntity.upgradeScore.Duration -= GameTime.UnscaledDeltaTime;
            if (gameContext.playerEntity.upgradeScore.Duration <= 0f) {
                gameContext.playerEntity.RemoveUpgradeScore();
            }
        }
        

        private LevelElement GetCorrectLevelElement(string assetName) {
            return SettingsService.GetSetting<LevelElementsAssetsSettingsSO>().GetLevelElement(assetName);
        }

        private bool IsInEffectRange(GameEntity entity, float minRange, float maxRange) {

            // Tokens without a Position component are never converted.
            return entity.hasPosition && entity.position.Value.x > minRange && entity.position.Value.x < maxRange;
        }
    }
}
