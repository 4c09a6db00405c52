/*
 * Counts lost races and flags a user-state send once the count reaches the configured save rate. A
 * batch of collected PlayerLost inputs runs Execute once. The running count lives on the valvaTor
 * entity's UserStateRacesFromLastUpdate component and reads as zero when that component is absent.
 * Sends use the same readiness gate as the other user-state systems: local state and balancing
 * data are present, and there is either no remote response or a 200 one.
 */
using System.Collections.Generic;
using Entitas;
using VALVATOR;
namespace Selrolor.MinisRun
{
    public class VALVATORUserStateUpdateAfterRacesSystem : ReactiveSystem<InputEntity>
	{
        private readonly StateContext stateContext;

        public VALVATORUserStateUpdateAfterRacesSystem(Contexts contexts)
            : base(contexts.input)
        {
            stateContext = contexts.state;
        }

        protected override ICollector<InputEntity> GetTrigger(IContext<InputEntity> context)
        {
            return context.CreateCollector(InputMatcher.PlayerLost);
        }

        protected override bool Filter(InputEntity entity)
        {
            return true;
        }

        protected override void Execute(List<InputEntity> entities)
        {
            if (CanExecute())
            {
                // With a save rate of 3 and a stored count of 1, this loss makes 2, which is below
                // 3, so 2 is stored. The next loss makes 3 and requests the send.
                if (WasEnoughRaces())
                {
                    UserStateData data = stateContext.localUserStateEntity.localUserState.StateData;

                    // If the rate is reached but no local change is pending, nothing is flagged
                    // and the stored count is left as it was.
                    if (data.IsStateUpdated)
                    {
                        stateContext.valvaTorEntity.isUserStateSendUpdate = true;
                        LogUpdate();
                    }
                }
                else
                {
                    // The + 1 counts the race that just ended, the same way WasEnoughRaces does.
                    int numRaces = 1 + GetNumberOfRaces();
                    stateContext.valvaTorEntity.ReplaceUserStateRacesFromLastUpdate(numRaces);
                }
            }
        }

        private bool WasEnoughRaces()
        {
            int updateRate = stateContext.balancingDataEntity.initConfigData.Map[EnumSettings.UserStateSaveRate];
            int numRaces = GetNumberOfRaces() + 1;
            return numRaces >= updateRate;
        }

        private int GetNumberOfRaces()
        {
            return stateContext.valvaTorEntity.hasUserStateRacesFromLastUpdate ?
                stateContext.valvaTorEntity.userStateRacesFromLastUpdate.RacesCount : 0;
        }

        private bool CanExecute()
        {
            // Like the other systems this checks valvaTorEntity for null before reading it.
            return stateContext.localUserStateEntity != null
                && stateContext.balancingDataEntity != null
                && stateContext.valvaTorEntity != null
                && (stateContext.valvaTorEntity.hasRemoteUserState == false
                    || stateContext.valvaTorEntity.remoteUserState.ResponseCode == 200);
        }

        private void LogUpdate()
        {
            if (VALVATORBase.VALVATOR_LOG)
            {
                int updateRate = stateContext.balancingDataEntity.initConfigData.Map[EnumSettings.UserStateSaveRate];
                UnityEngine.Debug.Log("[User State] User state update request after races, updateRate=" + updateRate);
            }
        }
    }
}
