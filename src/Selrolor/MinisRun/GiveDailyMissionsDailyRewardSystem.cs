/*
 * Grants the daily missions chest when a UI action entity flagged UIGiveDailyMissionsDailyReward
 * appears. Each request creates two state entities: a chest transaction built from balancing data,
 * and a saved-data entity that records the chest state change. The request is then marked
 * destroyed.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;

namespace Selrolor.MinisRun
{
    public class GiveDailyMissionsDailyRewardSystem : ReactiveSystem<UIEntity>
	{
		private readonly StateContext stateContext;
		
		public GiveDailyMissionsDailyRewardSystem(Contexts contexts) : base(contexts.uI)
		{
		    this.stateContext = contexts.state;
		}

		protected override ICollector<UIEntity> GetTrigger(IContext<UIEntity> context)
		{
			return context.CreateCollector(UIMatcher.UIAction);
		}

		protected override bool Filter(UIEntity entity)
		{
			return entity.isUIGiveDailyMissionsDailyReward;
		}

		protected override void Execute(List<UIEntity> entities)
		{
			foreach (var e in entities)
			{
				GivePlayerTheChest();
                UpdateChestState();
			    e.isDestroyed = true;
			}
		}

        /// <summary>
        /// creates a transaction that gives the player the sugar drop chest reward
        /// </summary>
        private void GivePlayerTheChest()
        {
            // Two lookups: the init config gives the chest id stored under DailyMissionChestId,
            // and that id selects the ChestData in the gatcha balancing map.
            int chestId = stateContext.balancingDataEntity.initConfigData.Map[EnumSettings.DailyMissionChestId];
            ChestData chestData = stateContext.balancingDataEntity.gatchaBalancingData.Map[chestId];

            StateEntity boughtChestEntity = stateContext.CreateEntity();
            boughtChestEntity.isTransaction = true;
            boughtChestEntity.AddBoughtChest(chestData, ChestType.Daily);
            boughtChestEntity.AddTransactionImage(chestData.AssetName);
            boughtChestEntity.AddTransactionName(chestData.Name, chestData.ContentDescription);
            // The begin flag is set only after the chest, image and name are attached, so the
            // entity is complete when it joins any group matching that flag.
            boughtChestEntity.isTransactionBegin = true;
        }

        /// <summary>
        /// updates the daily mission chest state to be used for save
        /// </summary>
        private void UpdateChestState()
        {
            StateEntity stateEntity = Contexts.sharedInstance.state.CreateEntity();
            stateEntity.isSavedData = true;
            stateEntity.AddName("DailyMissionDataSend");
            // The saved-data entity is identified by the name DailyMissionDataSend and carries the
            // chest state update set to true.
            stateEntity.AddDailyMissionChestStateUpdate(true);
        }
    }
}
