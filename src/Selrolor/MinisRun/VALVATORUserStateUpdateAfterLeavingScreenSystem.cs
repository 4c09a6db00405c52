/*
 * Requests a send of the local user state when a screen becomes active after a new scene load, but
 * only if the previous screen is one of a fixed set. The trigger fires when ActiveScreen is added.
 * Filter requires the UI entity's new-scene flag and an existing valvaTor entity. Execute then
 * checks that local state and balancing data exist and that the last remote response, if there is
 * one, was 200. Nothing is sent here: the request is made by setting isUserStateSendUpdate on the
 * valvaTor entity.
 */
using System;
using System.Collections.Generic;
using Entitas;
namespace Selrolor.MinisRun
{
    public class VALVATORUserStateUpdateAfterLeavingScreenSystem : ReactiveSystem<StateEntity>
    {
        private readonly StateContext stateContext;
        private readonly UIContext uiContext;

        public VALVATORUserStateUpdateAfterLeavingScreenSystem(Contexts contexts)
            : base(contexts.state)
        {
            uiContext = contexts.uI;
            stateContext = contexts.state;
        }

        protected override ICollector<StateEntity> GetTrigger(IContext<StateEntity> context)
        {
            return context.CreateCollector(StateMatcher.ActiveScreen.Added());
        }

        protected override bool Filter(StateEntity entity)
        {
            return uiContext != null && uiContext.uIEntity != null &&
                uiContext.uIEntity.isNewSceneLoaded && stateContext.valvaTorEntity != null;
        }

        protected override void Execute(List<StateEntity> entities)
        {
            // Runs once per collected batch, and only shared state is read, not the entity list.
            if (CanExecute() && ShouldTransitionTriggerUpdate())
            {
                UserStateData data = stateContext.localUserStateEntity.localUserState.StateData;

                // Without pending local changes nothing is flagged, so leaving these screens with
                // no edits causes no send.
                if (data.IsStateUpdated)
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
                && (stateContext.valvaTorEntity.hasRemoteUserState == false
                    || stateContext.valvaTorEntity.remoteUserState.ResponseCode == 200);
        }

        private bool ShouldTransitionTriggerUpdate()
        {
            // Undefined is accepted, so a screen with no recorded predecessor also qualifies.
            ScreenId prev = stateContext.previousScreen.ScreenId;
            return prev.Equals(ScreenId.Undefined)
                || prev.Equals(ScreenId.CharSelectScreen)
                || prev.Equals(ScreenId.CompSelectScreen)
                || prev.Equals(ScreenId.ShopScreen)
                || prev.Equals(ScreenId.DailyMissionScreen);
        }

        private void LogUpdate()
        {
            if (VALVATOR.VALVATORBase.VALVATOR_LOG)
            {
                UnityEngine.Debug.Log("[User State] User state update request after screen change, prev=" + stateContext.previousScreen.ScreenId);
            }
        }
    }
}
