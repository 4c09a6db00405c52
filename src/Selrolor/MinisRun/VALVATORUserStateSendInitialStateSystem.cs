/*
 * When a LocalUserState component is added, serializes the local user state to JSON and sends it
 * to the restore manager in Normal mode. It sends once per triggered batch and always reads the
 * localUserState singleton, not the triggering entities.
 */
using System.Collections.Generic;
using Entitas;
using VALVATOR;
using UnityEngine;

namespace Selrolor.MinisRun
{
    public class VALVATORUserStateSendInitialStateSystem : ReactiveSystem<StateEntity>
    {
        private readonly StateContext stateContext;

        public VALVATORUserStateSendInitialStateSystem(Contexts contexts) : base(contexts.state)
        {
            stateContext = contexts.state;
        }

        protected override ICollector<StateEntity> GetTrigger(IContext<StateEntity> context)
        {
            return context.CreateCollector(StateMatcher.LocalUserState.Added());
        }

        protected override bool Filter(StateEntity entity)
        {
            return true;
        }

        protected override void Execute(List<StateEntity> entities)
        {
            var forceOverWriteMode = VALVATORRestoreManager.ForceOverwriteMode.Normal;
            // The JSON is built before the valvaTor check, so the localUserState singleton must
            // exist even when nothing ends up being sent.
            string jsonStateData = JsonUtility.ToJson(stateContext.localUserStateEntity.localUserState.StateData);

            // With no valvaTor entity the state is silently not sent.
            if (stateContext.valvaTorEntity == null)
            {
                return;
            }
            
            // Assumes the valvaTor entity has a user state manager; only the entity itself is
            // checked.
            stateContext.valvaTorEntity.valvaTorUserStateManager.Manager.RestoreStateForApp(forceOverWriteMode, jsonStateData);
        }
    }
}
