/*
 * Resolves a clash between the local and the remote user state when an entity gains a
 * UserStateSolveConflict component. The component's KeepLocalData choice decides which state goes
 * to the restore manager. Keeping local data sends the local state in Overwrite or
 * OverwriteIfNewer mode. Otherwise the remote state is sent in OverwriteRemoteOnly mode, and a
 * ReplaceUserState entity carrying it is also raised. Afterwards a ValvaTorGateDone entity records
 * the same choice and the request entity is destroyed. The valvaTor entity, with its remote state
 * and manager, must exist, and keeping local data also needs the localUserState singleton.
 */
using System.Collections.Generic;
using Entitas;
using VALVATOR;
using UnityEngine;

namespace Selrolor.MinisRun
{
    public class VALVATORUserStateConflictSolverSystem : ReactiveSystem<StateEntity>
    {
        private readonly StateContext stateContext;

        public VALVATORUserStateConflictSolverSystem(Contexts contexts) : base(contexts.state)
        {
            stateContext = contexts.state;
        }

        protected override ICollector<StateEntity> GetTrigger(IContext<StateEntity> context)
        {
            return context.CreateCollector(
                StateMatcher.UserStateSolveConflict.Added());
        }

        protected override bool Filter(StateEntity entity)
        {
            return true;
        }

        protected override void Execute(List<StateEntity> entities)
        {
            for (var e = 0; e < entities.Count; e++)
            {
                // The restore request and any replace event are issued before the gate-done entity
                // exists, so systems reacting to ValvaTorGateDone see the conflict already sent.
                SolveConflict(entities[e].userStateSolveConflict.KeepLocalData);
        
                var ent = stateContext.CreateEntity();
                ent.AddValvaTorGateDone(entities[e].userStateSolveConflict.KeepLocalData);
                entities[e].isDestroyed = true;
            }
        }

        private void SolveConflict(bool keepLocalData)
        {
            RemoteUserStateComponent remoteUserStateComponent = stateContext.valvaTorEntity.remoteUserState;
            if (keepLocalData)
            {
                UserStateData localState = stateContext.localUserStateEntity.localUserState.StateData;
                // A 406 response, or a local state flagged as migrated, forces an unconditional
                // overwrite. For example, ResponseCode 200 with IsMigrated false gives
                // OverwriteIfNewer, while 406 gives Overwrite whatever the flag.
                var forceOverWriteMode = (remoteUserStateComponent.ResponseCode == 406 || localState.IsMigrated) 
                    ? VALVATORRestoreManager.ForceOverwriteMode.Overwrite : VALVATORRestoreManager.ForceOverwriteMode.OverwriteIfNewer;
            
                string jsonStateData = JsonUtility.ToJson(localState);
                stateContext.valvaTorEntity.valvaTorUserStateManager.Manager.RestoreStateForApp(forceOverWriteMode, jsonStateData);
            }
            else
            {
                var forceOverWriteMode = VALVATORRestoreManager.ForceOverwriteMode.OverwriteRemoteOnly;
                // The remote state is published as its own entity first, so the rest of the game
                // can adopt it locally as well as sending it back to the manager.
                SendReplaceUserStateEvent(remoteUserStateComponent.State);
                string jsonStateData = JsonUtility.ToJson(remoteUserStateComponent.State);
                stateContext.valvaTorEntity.valvaTorUserStateManager.Manager.RestoreStateForApp(forceOverWriteMode, jsonStateData);
            }
        }

        /// <summary>
        /// Creates a new standalone state entity holding the remote data; it is not attached to the
        /// conflict request, so destroying that request does not remove it.
        /// </summary>
        private void SendReplaceUserStateEvent(UserStateData remote)
        {
            StateEntity replaceUserStateEntity = stateContext.CreateEntity();
            replaceUserStateEntity.AddReplaceUserState(remote);
        }
    }
}
