/*
 * Advances every Open_Chests daily mission when a validated transaction comes from a bought chest.
 * This only happens once the daily-missions tutorial level is unlocked. Each matching mission gets
 * a new saved-data entity named DailyMissionDataSend that carries the mission group and the new
 * progress value.
 */
using System.Collections.Generic;
using Entitas;

namespace Selrolor.MinisRun
{
	public class DailyMissionOpenChestSystem : ReactiveSystem<StateEntity>
	{
		private readonly StateContext stateContext;
		
		public DailyMissionOpenChestSystem(Contexts contexts) : base(contexts.state)
		{
			stateContext = contexts.state;
		}
		
		protected override ICollector<StateEntity> GetTrigger(IContext<StateEntity> context) => 
			context.CreateCollector(StateMatcher.TransactionValidated.Added());

		/// <summary>
		/// Both conditions must hold, so chest purchases made before the tutorial level unlocks add
		/// no progress.
		/// </summary>
		protected override bool Filter(StateEntity entity) => 
			entity.hasBoughtChest && 
			TutorialHelpers.IsTutorialLevelUnlocked(TutorialOutgameLevel.DailyMissions);

		protected override void Execute(List<StateEntity> entities)
		{
			var dmCollectionComp = stateContext.GetEntitiesWithName("DailyMissionData").SingleEntity().dailyMissionsCollection;
			
			// The whole mission list is scanned, so each Open_Chests mission is updated, not just
			// the first one.
			for (int i = 0; i < dmCollectionComp.Collection.DailyMissions.Length; i++)
			{
				if (dmCollectionComp.Collection.DailyMissions[i].MissionData.DAILYMISSIONTYPE.Equals(DailyMissionType.Open_Chests))
				{
					var stateEntity = stateContext.CreateEntity();
					stateEntity.isSavedData = true;
					stateEntity.AddName("DailyMissionDataSend");

					var missionGroup = dmCollectionComp.Collection.DailyMissions[i].MissionData.DAILYMISSIONGROUP;
					var currentProgress = dmCollectionComp.Collection.DailyMissions[i].CurrentProgress;
					
					//We do not count daily chest
					if (entities[0].hasBoughtChest &&
					    entities[0].boughtChest.Type != ChestType.Daily)
					{
						// Only the first collected entity's chest type is checked, but every
						// collected entity counts. With current progress 2 and three collected
						// purchases, the update is 5.
						stateEntity.AddDailyMissionProgressUpdate(missionGroup, currentProgress + entities.Count);
					}
				}
			}
		}
	}
}
