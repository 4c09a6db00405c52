/*
 * Runs on every Execute call and flags a user-state send as soon as the local state has pending
 * changes marked significant, without waiting for a screen change or a race count. It uses the
 * same readiness gate as the screen and race systems, so a last remote response with any code
 * other than 200 holds the request back.
 */
using Entitas;
namespace Selrolor.MinisRun
{
    public class VALVATORUserStateUpdateAfterSignificantChangeSystem : IExecuteSystem
    {
        private readonly StateContext stateContext;

        public VALVATORUserStateUpdateAfterSignificantChangeSystem(Contexts contexts)
        {
            stateContext = contexts.state;
        }

        public void Execute()
        {
            if (CanExecute())
            {
                UserStateData data = stateContext.localUserStateEntity.localUserState.StateData;

                // Both flags are required, so a change that is not significant gets no send from
                // this system.
                if (data.IsStateUpdated && data.IsSignificantChange)
                {
                    stateContext.valvaTorEntity.isUserStateSendUpdate = true;
                    LogUpdate();
                }
            }
        }

        private bool CanExecute()
        {
            return stateContext.localUserStateEntity != null
                && stateContext.balancingDataEntity != null
                && stateContext.valvaTorEntity != null
                && (stateContext.valvaTorEntity.hasRemoteUserState == false
                    || stateContext.valvaTorEntity.remoteUserState.ResponseCode == 200);
        }

        private void LogUpdate()
        {
            if (VALVATOR.VALVATORBase.VALVATOR_LOG)
            {
                UnityEngine.Debug.Log("[User State] User state update request after significant change");
            }
        }
    }
}
