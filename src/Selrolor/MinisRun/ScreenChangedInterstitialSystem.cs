/*
 * Requests an interstitial ad when the state context gets an ActiveScreen component while the UI
 * context's unique entity is flagged NewSceneLoaded. The screen check and the request entity are
 * built the same way as in NewSceneInterstitialSystem, but this system reacts to screen changes
 * rather than scene loads.
 */
using System;
using Entitas;
using UnityEngine;
using System.Collections.Generic;
using VALVATOR;

namespace Selrolor.MinisRun
{   
    public class ScreenChangedInterstitialSystem : ReactiveSystem<StateEntity>
    {
        private readonly StateContext stateContext;
        private readonly UIContext uiContext;

        public ScreenChangedInterstitialSystem(Contexts contexts) : base(contexts.state)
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
            // Filter runs when the system executes, not when the component is added, so the
            // scene-load flag must still be set at that point; a missing UI entity rejects the
            // change.
            return uiContext != null && uiContext.uIEntity != null && uiContext.uIEntity.isNewSceneLoaded;
        }

        protected override void Execute(List<StateEntity> entities)
        {
            // Previous and active screens are read from the context, not from the trigger
            // entities, so one batch gives at most one request.
            if(!stateContext.previousScreen.ScreenId.Equals(ScreenId.Undefined) && !stateContext.activeScreen.ScreenId.Equals(ScreenId.Undefined))
            {
                ShowIntersitial();
            }
            else
            {
                if(VALVATORBase.VALVATOR_LOG)
                {
                    Debug.Log($"undefined screen screen1={stateContext.previousScreen.ScreenId} screen2={stateContext.activeScreen.ScreenId}");
                }

            }
        }

        private void ShowIntersitial()
        {
            var entity = stateContext.CreateEntity();
            entity.isValvaTorCall = true;
            entity.AddValvaTorInterstitialAd(stateContext.previousScreen.ScreenId.ToString(), stateContext.activeScreen.ScreenId.ToString());
        }
    }
}
