/*
 * Runs the age-gate and GDPR check on scene loads until the session entity is marked processed,
 * which this check does itself. If the HUD is the home screen or the saga map, it creates an
 * age-gate decider entity and sets the session's ForceGdpr and ForceAgeGate flags from the
 * managers' answers. In every case the session is then marked processed.
 */
using Entitas;
using UnityEngine;
using System.Collections.Generic;
using VALVATOR;

namespace Selrolor.MinisRun
{   
    public class ValvaTorForceCheckSystem : ReactiveSystem<UIEntity>
    {
        public readonly StateContext stateContext;
        public readonly UIContext uiContext;

        public ValvaTorForceCheckSystem(Contexts contexts) : base(contexts.uI)
        {
            stateContext = contexts.state;
            uiContext = contexts.uI;
        }

        protected override ICollector<UIEntity> GetTrigger(IContext<UIEntity> context)
        {
            return context.CreateCollector(UIMatcher.NewSceneLoaded);
        }

        protected override bool Filter(UIEntity entity)
        {
            return stateContext.valvaTorEntity != null;
        }

        protected override void Execute(List<UIEntity> entities)
        {
            if (!stateContext.sessionEntity.isValvaTorForceCheckProcessed)
            {
                // The processed flag below is set whichever screen is shown, so a first check on
                // any other screen skips the gates for the rest of the session.
                if (uiContext.uIEntity.hUD.hud.Id == ScreenId.HomeScreen || uiContext.uIEntity.hUD.hud.Id == ScreenId.SagaMap)
                {
                    stateContext.CreateEntity().isValvaTorAgeGateDecider = true;

                    // Any positive result forces the GDPR flow; 0 or a negative value leaves the
                    // flag as it was.
                    int mustShowGdprConsent = stateContext.valvaTorEntity.valvaTorGdprManager.manager.MustShowGdprConsent();
                    if (mustShowGdprConsent > 0)
                        stateContext.sessionEntity.isValvaTorForceGdpr = true;

                    var manager = stateContext.valvaTorEntity.valvaTorAgeGateManager.Manager;
                    bool mustShowAgeGate = manager.MustShowAgeGate();
                    // The age gate is forced only when MustShowAgeGate returns true.
                    if (mustShowAgeGate)
                        stateContext.sessionEntity.isValvaTorForceAgeGate = true;
                }
                stateContext.sessionEntity.isValvaTorForceCheckProcessed = true;
            }

        }
    }
}
