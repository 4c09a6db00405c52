/*
 * Drives the forced consent dialogs outside intro time: each trigger flag opens the next screen
 * and closes the one before it. The chain runs age gate, gender gate, GDPR consent tool, then
 * ad-provider selection. GdprDone closes the GDPR screens and spawns the entity that
 * ValvaTorFinishForceGdprSystem consumes. ShowDecider closes the age and gender gates and clears
 * ForceAgeGate.
 */
using System.Collections.Generic;
using UnityEngine;
using Entitas;

namespace Selrolor.MinisRun
{
    public class ValvaTorForceShowSystem : ReactiveSystem<StateEntity>
    {
        public readonly UIContext uiContext;
        public readonly StateContext stateContext;

        public ValvaTorForceShowSystem(Contexts contexts) : base(contexts.state)
        {
            uiContext = contexts.uI;
            stateContext = contexts.state;
        }

        protected override ICollector<StateEntity> GetTrigger(IContext<StateEntity> context)
        {
            return context.CreateCollector(StateMatcher.ValvaTorAgeGateShow.Added(), StateMatcher.ValvaTorGenderGateShow.Added(), StateMatcher.ValvaTorGdprShowAdProvidersSelection.Added(), StateMatcher.ValvaTorGdprShowConsentTool.Added(), StateMatcher.ValvaTorGdprDone.Added(), StateMatcher.ValvaTorGdprShowDecider.Added());
        }

        protected override bool Filter(StateEntity entity)
        {
            // Entities collected during intro time are dropped, not deferred, because the
            // collector is cleared after each run.
            return !GameIntroHelper.IsIntroTime();
        }

        protected override void Execute(List<StateEntity> entities)
        {
            foreach (var e in entities)
            {
                // The layer is hidden for every entity that reaches here, even one whose flags
                // were removed before this run; only the Done and Decider branches turn it back
                // on.
                uiContext.uIEntity.tutorialLayer.layer.gameObject.SetActive(false);

                // The checks are independent ifs in a fixed order, so an entity with several flags
                // opens and closes screens in this sequence.
                if (e.isValvaTorAgeGateShow)
                {
                    UIExtensions.OpenDialog<AgeGateScreen>(uiContext, true);
                }
                if (e.isValvaTorGenderGateShow)
                {
                    UIExtensions.CloseDialog(uiContext, ScreenId.AgeGateScreen);
                    UIExtensions.OpenDialog<GenderGateScreen>(uiContext, true);
                }
                if (e.isValvaTorGdprShowConsentTool)
                {
                    UIExtensions.CloseDialog(uiContext, ScreenId.GenderGateScreen);
                    UIExtensions.OpenDialog<GDPRSelectionScreen>(uiContext, true);
                }
                if (e.isValvaTorGdprShowAdProvidersSelection)
                {
                    UIExtensions.CloseDialog(uiContext, ScreenId.GDPRSelectionScreen);
                    UIExtensions.OpenDialog<GDPRProvidersSelectionScreen>(uiContext, true);
                }
                
                if (e.isValvaTorGdprDone)
                {
                    UIExtensions.CloseDialog(uiContext, ScreenId.GDPRSelectionScreen);
                    UIExtensions.CloseDialog(uiContext, ScreenId.GDPRProvidersSelectionScreen);

                    uiContext.uIEntity.tutorialLayer.layer.gameObject.SetActive(true);

                    // Both flags are needed to pass ValvaTorFinishForceGdprSystem's trigger and
                    // filter.
                    StateEntity finishForceGdprEntity = stateContext.CreateEntity();
                    finishForceGdprEntity.isValvaTorForceCheckProcessed = true;
                    finishForceGdprEntity.isValvaTorGdprRequest = true;
                }
                if (e.isValvaTorGdprShowDecider)
                {
                    UIExtensions.CloseDialog(uiContext, ScreenId.AgeGateScreen);
                    UIExtensions.CloseDialog(uiContext, ScreenId.GenderGateScreen);
                    
                    uiContext.uIEntity.tutorialLayer.layer.gameObject.SetActive(true);

                    stateContext.sessionEntity.isValvaTorForceAgeGate = false;
                }
            }
        }
    }
}
