/*
 * Copies a saved boolean named PaidUser onto the ValvaTor entity's paid-user flag, which
 * ValvaTorInterstitialAdSystem checks before showing an ad. Filter keeps only saved-data entities
 * that carry that name.
 */
using Entitas;
using System.Collections.Generic;
using UnityEngine;

namespace Selrolor.MinisRun
{
    public class PaidUserUpdateSystem : ReactiveSystem<StateEntity>
    {
        public readonly StateContext stateContext;
        public readonly UIContext uiContext;

        public PaidUserUpdateSystem(Contexts contexts) : base(contexts.state)
        {
            stateContext = contexts.state;
            uiContext = contexts.uI;
        }

        protected override ICollector<StateEntity> GetTrigger(IContext<StateEntity> context)
        {
            return context.CreateCollector(StateMatcher.Boolean);
        }

        protected override bool Filter(StateEntity entity)
        {
            return entity.isSavedData && entity.name.Name == "PaidUser";
        }

        protected override void Execute(List<StateEntity> entities)
        {
            foreach (var e in entities)
            {
                // This returns from the whole method, so when no ValvaTor entity exists the
                // remaining entities are dropped; with several entities, the last one's value
                // wins.
                if (stateContext.valvaTorEntity == null)
                    return;

                stateContext.valvaTorEntity.isValvaTorPaidUser = e.boolean.Value;
            }
        }
    }
}
