/*
 * Ends a forced GDPR flow. When a state entity carries both GdprRequest and ForceCheckProcessed,
 * as the one ValvaTorForceShowSystem creates once GDPR is done, the session's ForceGdpr flag is
 * cleared and that request entity is flagged destroyed.
 */
using Entitas;
using UnityEngine;
using System.Collections.Generic;
using VALVATOR;

namespace Selrolor.MinisRun
{   
    public class ValvaTorFinishForceGdprSystem : ReactiveSystem<StateEntity>
    {
        public readonly StateContext stateContext;
        public readonly UIContext uiContext;

        public ValvaTorFinishForceGdprSystem(Contexts contexts) : base(contexts.state)
        {
            stateContext = contexts.state;
            uiContext = contexts.uI;
        }

        protected override ICollector<StateEntity> GetTrigger(IContext<StateEntity> context)
        {
            return context.CreateCollector(StateMatcher.ValvaTorGdprRequest);
        }

        protected override bool Filter(StateEntity entity)
        {
            // This is checked when the system runs, so both flags only need to be present by then,
            // in whatever order they were set.
            return entity.isValvaTorForceCheckProcessed;
        }

        protected override void Execute(List<StateEntity> entities)
        {
            foreach (var e in entities)
            {
                stateContext.sessionEntity.isValvaTorForceGdpr = false;
                e.isDestroyed = true;
            }
        }
    }
}
