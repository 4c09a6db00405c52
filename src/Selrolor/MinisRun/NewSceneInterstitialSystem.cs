/*
 * Turns scene-load signals from the UI context into an interstitial-ad request on the state
 * context when both the previous and the active screen are known, and otherwise only logs the
 * pair. Execute ignores the collected entities, so several signals in one batch yield a single
 * request.
 */
using System;
using Entitas;
using UnityEngine;
using System.Collections.Generic;
using VALVATOR;

namespace Selrolor.MinisRun
{   
    public class NewSceneInterstitialSystem : ReactiveSystem<UIEntity>
    {
        private readonly StateContext stateContext;

        public NewSceneInterstitialSystem(Contexts contexts) : base(contexts.uI)
        {
            stateContext = contexts.state;               
        }

        protected override ICollector<UIEntity> GetTrigger(IContext<UIEntity> context)
        {
            return context.CreateCollector(UIMatcher.NewSceneLoaded);
        }

        protected override bool Filter(UIEntity entity)
        {
            return true;
        }

        protected override void Execute(List<UIEntity> entities)
        {
            // Both ids must differ from Undefined; for example, a previous screen still at
            // Undefined skips the ad and reaches only the log branch.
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
            // The screen names go in as text, previous first, and ValvaTorInterstitialAdSystem
            // passes them on as screen1 and screen2.
            entity.AddValvaTorInterstitialAd(stateContext.previousScreen.ScreenId.ToString(), stateContext.activeScreen.ScreenId.ToString());
        }
    }
}
