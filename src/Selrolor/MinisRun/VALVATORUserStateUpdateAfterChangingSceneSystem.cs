/*
 * Turns a scene load into a request to upload the user state. On NewSceneLoaded UI entities it
 * sets isUserStateSendUpdate on the valvaTor entity, and the send-update system consumes that
 * flag. A request is made only when several conditions hold. The local state, balancing data and
 * valvaTor entities must exist. No remote state may have arrived yet, or the last response must
 * have been 200. The previous screen must be one of the listed screens, and the local state must
 * be marked as updated.
 */
using System.Collections.Generic;
using Entitas;
using VALVATOR;
using UnityEngine;

namespace Selrolor.MinisRun
{
    public class VALVATORUserStateUpdateAfterChangingSceneSystem : ReactiveSystem<UIEntity>
    {
        private readonly StateContext stateContext;

        public VALVATORUserStateUpdateAfterChangingSceneSystem(Contexts contexts) : base(contexts.uI)
        {
            stateContext = contexts.state;
        }

        protected override ICollector<UIEntity> GetTrigger(IContext<UIEntity> context)
        {
            // A collector built from a plain matcher reacts to entities being added to the
            // matching group.
            return context.CreateCollector(UIMatcher.NewSceneLoaded);
        }

        protected override bool Filter(UIEntity entity)
        {
            return true;
        }

        /// <summary>
        /// The check runs once per batch; the triggering UI entities are not read or destroyed
        /// here.
        /// </summary>
        protected override void Execute(List<UIEntity> entities)
        {
            // CanExecute comes first, so ShouldTransitionTriggerUpdate only reads previousScreen
            // once the required entities are known to exist.
            if (CanExecute() && ShouldTransitionTriggerUpdate())
            {
                UserStateData currentState = stateContext.localUserStateEntity.localUserState.StateData;
                // A scene change alone does not upload; there must be unsent local changes.
                if (currentState.IsStateUpdated)
                {
                    stateContext.valvaTorEntity.isUserStateSendUpdate = true;
                    LogUpdate();
                }
            }
        }

        private bool CanExecute()
        {
            // No remote state means no response has been stored yet, which allows uploads. Any
            // stored code other than 200, such as 406, blocks them.
            return stateContext.localUserStateEntity != null && stateContext.balancingDataEntity != null && stateContext.valvaTorEntity != null &&
                   (!stateContext.valvaTorEntity.hasRemoteUserState ||
                    stateContext.valvaTorEntity.remoteUserState.ResponseCode == 200);
        }

        private bool ShouldTransitionTriggerUpdate()
        {
            // Expects a previousScreen entity to exist in the state context.
            ScreenId previousScreenId = stateContext.previousScreen.ScreenId;
            // Leaving the shop, for example, qualifies. Leaving any screen not listed here never
            // triggers an upload, and neither does an Undefined value that is not recorded.
            return previousScreenId.Equals(ScreenId.Undefined) ||
                   previousScreenId.Equals(ScreenId.CharSelectScreen) ||
                   previousScreenId.Equals(ScreenId.CompSelectScreen) ||
                   previousScreenId.Equals(ScreenId.ShopScreen) ||
                   previousScreenId.Equals(ScreenId.DailyMissionScreen);
        }
        
        private void LogUpdate()
        {
            if (VALVATORBase.VALVATOR_LOG)
            {
                Debug.Log($"[User State] User state update request after screen change, prev={stateContext.previousScreen.ScreenId}");           
            }
        }
    }   
}
