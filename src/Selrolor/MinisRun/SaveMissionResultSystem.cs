/*
 * When a player entity with a MissionResult is collected, it is merged with the saved best for the
 * current world index. Stars and result value each become the larger of the stored and the new
 * value, and are written back into the MissionData and ResultValue entities for that world when
 * those exist. It then emits two SavedData send entities carrying the bests. It also emits a
 * LevelCompleted entity with the world index, best stars, best result and stars gained.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;

namespace Selrolor.MinisRun {
	public class SaveMissionResultSystem : ReactiveSystem<GameEntity> {

		readonly GameContext gameContext;
		readonly StateContext stateContext;

		public SaveMissionResultSystem(Contexts contexts) : base(contexts.game) {
			this.gameContext = contexts.game;
			this.stateContext = contexts.state;
		}

		protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context) {
			return context.CreateCollector(GameMatcher.MissionResult);
		}

		protected override bool Filter(GameEntity entity) {
			return entity.isPlayer && entity.hasMissionResult;
		}

		protected override void Execute(List<GameEntity> entities) {
			foreach (var e in entities) {
                // Order matters: GetSavedStars must run before GetBestStars, because GetBestStars
                // overwrites the stored count. Reading it afterwards would always make the gained
                // stars zero.
                var resultValue = GetBestResultAmount();
                var savedStars = GetSavedStars();
                var bestStars = GetBestStars(savedStars);
				SaveStarsResult(bestStars);
				SaveResultValue(resultValue);
				// For example, saved 1 and new 3 gives best 3 and gain 2. Saved 2 and new 1 gives
				// best 2 and gain 0, so the gain is never negative.
				stateContext.CreateEntity().AddLevelCompleted(SettingsService.SettingsSO.WorldIndex, bestStars, resultValue, bestStars - savedStars);
            }
		}

		private void SaveStarsResult(int stars) {
			var sendSaveEntity = stateContext.CreateEntity();
			// Each send entity carries the SavedData flag, a Name and one value, matching the
			// other save requests in these systems.
			sendSaveEntity.isSavedData = true;
			sendSaveEntity.AddName("MissionDataSend");
			sendSaveEntity.AddInteger(stars);
		}

		private void SaveResultValue(int resultValue) {
			var sendSaveEntity = stateContext.CreateEntity();
			sendSaveEntity.isSavedData = true;
			sendSaveEntity.AddName("ResultValueSend");
			sendSaveEntity.AddInteger(resultValue);
		}

		private int GetSavedStars() {
			var missionDataEntity = stateContext.GetEntitiesWithName("MissionData" + SettingsService.SettingsSO.WorldIndex).SingleEntity();
            // A missing MissionData entity for this world counts as zero stars saved.
            return missionDataEntity?.integer.Amount ?? 0;
		}

        /// <summary>
        /// The best is the larger of the saved stars and the player's new stars. Without a
        /// MissionResult it falls back to the saved value.
        /// </summary>
        private int GetBestStars(int savedStars) {
            var missionDataEntity = stateContext.GetEntitiesWithName("MissionData" + SettingsService.SettingsSO.WorldIndex).SingleEntity();
            var playerEntity = gameContext.playerEntity;
            var bestStars = playerEntity.hasMissionResult ? Mathf.Max(savedStars, playerEntity.missionResult.Stars) : savedStars;
            // Like GetSavedStars, this line tolerates a missing MissionData entity for the
            // current world.
            missionDataEntity?.ReplaceInteger(bestStars);
            return bestStars;
        }

        private int GetBestResultAmount() {
            var key = "ResultValue" + SettingsService.SettingsSO.WorldIndex;
            var resultEntity = stateContext.GetEntitiesWithName(key).SingleEntity();
            // A missing entity and an entity without an Integer component both read as 0.
            var resultFromFile = resultEntity != null && resultEntity.hasInteger ? resultEntity.integer.Amount : 0;
            var playerEntity = gameContext.playerEntity;
            var resultAmount = playerEntity.hasMissionResult ? Mathf.Max(resultFromFile, playerEntity.missionResult.ResultValue) : resultFromFile;
            // As with the read above, this write is skipped when no ResultValue entity
            // exists.
            resultEntity?.ReplaceInteger(resultAmount);
            return resultAmount;
        }


    }
}
