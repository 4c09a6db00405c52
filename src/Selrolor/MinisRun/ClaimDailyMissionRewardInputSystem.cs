/*
 * Handles daily-mission claim actions. It looks up the claimed mission in the stored daily mission
 * collection and forwards its reward as a generic claim-reward UI action. It also records a
 * saved-data update that marks that mission group as claimed.
 */
using System.Collections.Generic;
using Entitas;
using Selrolor.MinisRun;
using UnityEngine;

namespace Selrolor.MinisRun
{
    public class ClaimDailyMissionRewardInputSystem : ReactiveSystem<UIEntity>
    {
        private readonly UIContext uiContext;
        private readonly StateContext stateContext;

        public ClaimDailyMissionRewardInputSystem( Contexts contexts ) : base( contexts.uI )
        {
            this.uiContext = contexts.uI;
            this.stateContext = contexts.state;
        }

        protected override ICollector<UIEntity> GetTrigger(IContext<UIEntity> context)
        {
            return context.CreateCollector(UIMatcher.UIAction);
        }

        protected override bool Filter(UIEntity entity)
        {
            return entity.hasUIClaimDailyMissionReward;
        }

        protected override void Execute(List<UIEntity> entities)
        {
            // The collection is fetched once per batch, before the loop, because every claim in
            // the batch reads the same collection.
            var dailyMissionCollection = stateContext.GetEntitiesWithName("DailyMissionData").SingleEntity().dailyMissionsCollection.Collection;
            foreach (var entity in entities)
            {
                // The mission group enum value is used directly as the list index. For example, a
                // group whose value is 2 reads DailyMissions[2].
                var claimedMission = dailyMissionCollection.DailyMissions[(int) entity.uIClaimDailyMissionReward.group];
                ClaimReward(claimedMission, entity.uIClaimDailyMissionReward.origin);
                SetRewardAsClaimed(claimedMission);
                entity.isDestroyed = true;
            }
        }

        private void ClaimReward(DailyMissionData claimedMission, RectTransform origin)
        {
            var entity = uiContext.CreateEntity();
            // Copies the item type, index, amount and mission id from the mission data into the
            // reward description.
            RewardData rewardData = new RewardData()
            {
                Type = claimedMission.MissionData.ITEMTYPE,
                Index = claimedMission.MissionData.Itemindex,
                Amount = claimedMission.MissionData.Itemamount,
                MissionId = claimedMission.MissionData.Missionid
            };
            entity.isUIAction = true;
            // The new entity is flagged UIAction and carries UIClaimReward with refresh set to
            // true. This matches the trigger and filter of ClaimRewardInputSystem, which creates
            // the currency or chest transaction for the reward.
            entity.AddUIClaimReward(rewardData, origin, true);
        }

        private void SetRewardAsClaimed(DailyMissionData claimedMission)
        {
            var stateEntity = Contexts.sharedInstance.state.CreateEntity();
            stateEntity.isSavedData = true;
            stateEntity.AddName("DailyMissionDataSend");
            // The claim is written as a separate saved-data entity rather than by editing the
            // mission collection.
            stateEntity.AddDailyMissionClaimUpdate(claimedMission.MissionData.DAILYMISSIONGROUP, true);
        }
    }
}
