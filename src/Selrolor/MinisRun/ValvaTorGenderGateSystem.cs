/*
 * Handles the user's gender choice. For each state entity that gains ValvaTorGenderGateSelected,
 * it passes the gender to the gate manager, then starts the GDPR flow by creating a GDPR request
 * flagged ShowDecider for ValvaTorGdprShowDeciderSystem. The gate manager is the one stored in the
 * age-gate manager component, cached once in Initialize.
 */
using System.Collections.Generic;
using Entitas;
using VALVATOR;
using UnityEngine;

namespace Selrolor.MinisRun
{
    public class ValvaTorGenderGateSystem : ReactiveSystem<StateEntity>, IInitializeSystem
    {
        private VALVATORGateManager gateManager;
        private readonly StateContext stateContext;
        private readonly UIContext uiContext;

        public ValvaTorGenderGateSystem(Contexts context) : base(context.state)
        {
            stateContext = context.state;
            uiContext = context.uI;
        }

        public void Initialize()
        {
            if (stateContext.valvaTorEntity == null) return;
            gateManager = stateContext.valvaTorEntity.valvaTorAgeGateManager.Manager;
        }

        protected override ICollector<StateEntity> GetTrigger(IContext<StateEntity> context)
        {
            return context.CreateCollector(StateMatcher.ValvaTorGenderGateSelected);
        }

        protected override bool Filter(StateEntity entity)
        {
            return stateContext.valvaTorEntity != null;
        }

        protected override void Execute(List<StateEntity> entities)
        {
            foreach (var entity in entities)
            {
                gateManager.SetUserGender(entity.valvaTorGenderGateSelected.gender);
                // One GDPR request is created per selection entity, so several selections in one
                // batch start the decider several times.
                StateEntity nextEntity = stateContext.CreateEntity();
                nextEntity.isValvaTorGdprRequest = true;
                nextEntity.isValvaTorGdprShowDecider = true;

                entity.isDestroyed = true;
            }
        }
    }
}
