/*
 * Advances every Upgrade_Character daily mission whenever upgrade-character requests are added.
 * This only happens once the daily-missions tutorial level is unlocked. Each matching mission gets
 * a new saved-data entity named DailyMissionDataSend that carries the mission group and the
 * progress value.
 */
using System.Collections.Generic;
using Entitas;

namespace Selrolor.MinisRun
{
	public class DailyMissionUpgradeCharacterSystem : ReactiveSystem<StateEntity>
	{
		private readonly StateContext stateContext;
		
		public DailyMissionUpgradeCharacterSystem(Contexts contexts) : base(contexts.state)
		{
			stateContext = contexts.state;
		}
		
		protected override ICollector<StateEntity> GetTrigger(IContext<StateEntity> context) => 
			context.CreateCollector(StateMatcher.UpgradeCharacter.Added());

		/// <summary>
		/// Requests made before the daily-missions tutorial level unlocks are dropped here and add
		/// no progress.
		/// </summary>
		protected override bool Filter(StateEntity entity) => 
			entity.hasUpgradeCharacter && 
			TutorialHelpers.IsTutorialLevelUnlocked(TutorialOutgameLevel.DailyMissions);

		protected override void Execute(List<StateEntity> entities)
		{
			var dmCollectionComp = stateContext.GetEntitiesWithName("DailyMissionData").SingleEntity().dailyMissionsCollection;
			
			// The full list is scanned, so each Upgrade_Character mission receives its own update
			// entity.
			for (int i = 0; i < dmCollectionComp.Collection.DailyMissions.Length; i++)
			{
				if (dmCollectionComp.Collection.DailyMissions[i].MissionData.DAILYMISSIONTYPE.Equals(DailyMissionType.Upgrade_Character))
				{
					var stateEntity = stateContext.CreateEntity();
					stateEntity.isSavedData = true;
					stateEntity.AddName("DailyMissionDataSend");

					var missionGroup = dmCollectionComp.Collection.DailyMissions[i].MissionData.DAILYMISSIONGROUP;
					var currentProgress = dmCollectionComp.Collection.DailyMissions[i].CurrentProgress;
					// Every collected request counts once. For example, progress 1 plus two
					// requests in one batch gives 3.
					stateEntity.AddDailyMissionProgressUpdate(missionGroup, currentProgress + entities.Count);
				}
			}
		}
	}
}
