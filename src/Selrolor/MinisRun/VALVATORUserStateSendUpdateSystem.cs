/*
 * Uploads the current local user state when the UserStateSendUpdate flag is added, for example by
 * the scene-change system. It sends the state in Normal mode, resets the races-since-last-update
 * counter to 0 and clears the send flag. It also clears the state's IsStateUpdated and
 * IsSignificantChange flags so the same changes are not sent again.
 */
using System.Collections.Generic;
using Entitas;
using VALVATOR;
using UnityEngine;

namespace Selrolor.MinisRun
{
    public class VALVATORUserStateSendUpdateSystem : ReactiveSystem<StateEntity>
    {
        private readonly StateContext stateContext;

        public VALVATORUserStateSendUpdateSystem(Contexts contexts) : base(contexts.state)
        {
            stateContext = contexts.state;
        }
        
        protected override ICollector<StateEntity> GetTrigger(IContext<StateEntity> context)
        {
            return context.CreateCollector(StateMatcher.UserStateSendUpdate.Added());
        }

        protected override bool Filter(StateEntity entity)
        {
            return true;
        }

        /// <summary>
        /// Sends once per batch however many entities triggered, since every send uses the same
        /// singleton state.
        /// </summary>
        protected override void Execute(List<StateEntity> entities)
        {
            UserStateData currentState = stateContext.localUserStateEntity.localUserState.StateData;
            ReplaceUserState(currentState);
            LogUpdate();
        }

        private void ReplaceUserState(UserStateData currentState)
        {
            var forceOverWriteMode = VALVATORRestoreManager.ForceOverwriteMode.Normal;
            string jsonStateData = JsonUtility.ToJson(currentState);

            stateContext.valvaTorEntity.valvaTorUserStateManager.Manager.RestoreStateForApp(forceOverWriteMode, jsonStateData);
            // Resetting the counter to 0 marks this upload as the new baseline for counting races.
            stateContext.valvaTorEntity.ReplaceUserStateRacesFromLastUpdate(0);
            // Clearing the flag removes the component, so setting it to true later counts as a
            // fresh Added event and triggers another send.
            stateContext.valvaTorEntity.isUserStateSendUpdate = false;

            // These flags are cleared on the same object that was serialized. Changes made after
            // this point mark it dirty again.
            currentState.IsStateUpdated = false;
            currentState.IsSignificantChange = false;
        }
        
        private void LogUpdate()
        {
            if (VALVATORBase.VALVATOR_LOG)
            {
                Debug.Log($"[User State] User state update sent");           
            }
        }
    }   
}
