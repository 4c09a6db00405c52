/*
 * When a player finishes a mission with at least one star, this decides whether the next level
 * unlocks. If it does, the new level is saved as both the unlocked and the selected level, a
 * new-level-unlocked flag is saved, and a NewLevelUnlocked entity is emitted. Within a chapter,
 * the mission just played must be the highest unlocked one. Crossing into a new chapter instead
 * needs the stars collected over levels 0 through the unlocked level to reach that chapter's
 * requirement.
 */
using System.Collections.Generic;
using Entitas;

namespace Selrolor.MinisRun {
	public class UpdateUnlockedLevelSystem : ReactiveSystem<GameEntity> {

		readonly StateContext stateContext;

		public UpdateUnlockedLevelSystem(Contexts contexts) : base(contexts.game) {
			this.stateContext = contexts.state;
		}

		protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context) {
			return context.CreateCollector(GameMatcher.MissionResult);
		}

		protected override bool Filter(GameEntity entity) {
			return entity.isPlayer && entity.hasMissionResult && entity.missionResult.Stars>0;
		}

		protected override void Execute(List<GameEntity> entities) {
			var unlockedLevel = GetUnlockedLevel();
			var finalLevel = CheckIfNewLevelUnlocked(unlockedLevel);

			// finalLevel is only ever the unlocked level or the one after it, so this holds only
			// when the next level unlocked.
			if (unlockedLevel < finalLevel) {
				SaveUnlockedLevel(finalLevel);
				SaveSelectedLevel(finalLevel);
				SaveNewLevelUnlockedFlag();
				stateContext.CreateEntity().AddNewLevelUnlocked(finalLevel);
			}
		}

		private int CheckIfNewLevelUnlocked(int unlockedLevel) {
			var nextLevel = unlockedLevel + 1;
			var missionDataMap = stateContext.balancingDataEntity.missionBalancingData.Map;
			var chaptersDataMap = stateContext.balancingDataEntity.chapterBalancingData.Map;
			// Both levels must be in the mission balancing data, and the next level's chapter in
			// the chapter data. Otherwise, for example past the last level, the unlocked level
			// stays.
			if (missionDataMap.ContainsKey(unlockedLevel) && missionDataMap.ContainsKey(nextLevel) && chaptersDataMap.ContainsKey(missionDataMap[nextLevel].Chapter)) {
				var selectedLevel = SettingsService.SettingsSO.WorldIndex;
				var collectedStars = CountCollectedStars(unlockedLevel);
				var requiredStarsToUnlock = chaptersDataMap[missionDataMap[nextLevel].Chapter].Requiredstars;
				var chapter = missionDataMap[unlockedLevel].Chapter;
				var newChapter = missionDataMap[nextLevel].Chapter;
				// The && binds tighter than ||. For example, unlocked 4 with level 5 in a new
				// chapter needing 10 stars returns 5 when 12 are collected, whatever level was
				// played, and returns 4 when only 8 are collected.
				return (selectedLevel == unlockedLevel && chapter == newChapter) || chapter != newChapter && collectedStars >= requiredStarsToUnlock ? nextLevel : unlockedLevel;
			}

			return unlockedLevel;
		}

		private int CountCollectedStars(int unlockedLevel) {
			var amount = 0;
            // The loop is inclusive and expects a MissionData entity for every level from 0
            // through the unlocked level.
            for (var i = 0; i <= unlockedLevel; i++) {
				var missionDataEntity = stateContext.GetEntitiesWithName("MissionData" + i).SingleEntity();
				amount += missionDataEntity.integer.Amount;
            }
			return amount;
		}

		private void SaveUnlockedLevel(int unlockedLevel) {
			var sendSaveEntity = stateContext.CreateEntity();
			sendSaveEntity.isSavedData = true;
			sendSaveEntity.AddName("UnlockedLevelSend");
			sendSaveEntity.AddInteger(unlockedLevel);
		}

		private void SaveSelectedLevel(int unlockedLevel) {
			var sendSaveEntity = stateContext.CreateEntity();
			sendSaveEntity.isSavedData = true;
			sendSaveEntity.AddName("SelectedLevelSend");
			sendSaveEntity.AddInteger(unlockedLevel);
		}

		private void SaveNewLevelUnlockedFlag() {
			var sendSaveEntity = stateContext.CreateEntity();
			sendSaveEntity.isSavedData = true;
			sendSaveEntity.AddName("NewLevelUnlockedSend");
			sendSaveEntity.AddBoolean(true);
		}

		private int GetUnlockedLevel() {
			var unlockedLevelEntity = stateContext.GetEntitiesWithName("UnlockedLevel").SingleEntity();
            // A missing UnlockedLevel entity counts as level 0.
            return unlockedLevelEntity != null ? unlockedLevelEntity.integer.Amount : 0;
		}

	}
}
