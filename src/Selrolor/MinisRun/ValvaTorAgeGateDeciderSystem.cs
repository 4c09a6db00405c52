/*
 * Decides whether the age gate must be shown, acting on state entities that gain
 * ValvaTorAgeGateDecider. Initialize caches the gate manager from the SDK entity, and Filter drops
 * triggers while that entity is missing. All trigger entities are marked destroyed, then one
 * decision is made for the whole batch: either an age-gate-show entity is created or a GDPR
 * request routed to the show decider.
 */
using System.Collections.Generic;
using Entitas;
using VALVATOR;
using UnityEngine;


namespace Selrolor.MinisRun
{
    public class ValvaTorAgeGateDeciderSystem : ReactiveSystem<StateEntity>, IInitializeSystem
    {
        private readonly StateContext stateContext;
        private VALVATORGateManager manager;

        public ValvaTorAgeGateDeciderSystem(Contexts context) : base(context.state)
        {
            stateContext = context.state;
        }

        public void Initialize()
        {
            // Initialize runs once, so the manager is only cached if the SDK entity already exists
            // at startup.
            if (stateContext.valvaTorEntity == null) return;
            manager = stateContext.valvaTorEntity.valvaTorAgeGateManager.Manager;
        }

        protected override ICollector<StateEntity> GetTrigger(IContext<StateEntity> context)
        {
            return context.CreateCollector(StateMatcher.ValvaTorAgeGateDecider);
        }

        protected override bool Filter(StateEntity entity)
        {
            return stateContext.valvaTorEntity != null;
        }

        protected override void Execute(List<StateEntity> entities)
        {
            foreach (var entity in entities)
            {
                entity.isDestroyed = true;
            }

            // The check runs once per Execute, not per entity, so several triggers in one batch
            // still yield a single follow-up entity.
            if (manager.MustShowAgeGate())
            {
                if(VALVATORBase.VALVATOR_LOG)
                    Debug.Log("Age Gate Must be shown");
                stateContext.CreateEntity().isValvaTorAgeGateShow = true;
            }
            else
            {
                if(VALVATORBase.VALVATOR_LOG)
                    Debug.Log("Age Gate Must Not be shown");

                StateEntity entity = stateContext.CreateEntity();

                // Both flags are needed: ValvaTorGdprRequest wakes the GDPR systems and
                // ShowDecider picks which of them acts.
                entity.isValvaTorGdprRequest = true;
                entity.isValvaTorGdprShowDecider = true;
            }
        }
    }
}
