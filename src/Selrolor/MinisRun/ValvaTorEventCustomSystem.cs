/*
 * Forwards each EventCustom state entity to the ValvaTor event manager through AddEvent, copying
 * its ten fields directly from the component.
 */
using System.Collections.Generic;
using Entitas;

namespace Selrolor.MinisRun
{
    public class ValvaTorEventCustomSystem : ReactiveSystem<StateEntity>
    {
        private readonly StateContext stateContext;

        public ValvaTorEventCustomSystem(Contexts contexts) : base(contexts.state)
        {
            stateContext = contexts.state;
        }

        protected override ICollector<StateEntity> GetTrigger(IContext<StateEntity> context)
        {
            return context.CreateCollector(
                StateMatcher.EventCustom.Added()
            );
        }

        /// <summary>
        /// Events raised without an ValvaTor event manager are not forwarded.
        /// </summary>
        protected override bool Filter(StateEntity entity)
        {
            // Reads only shared state, so either every collected entity passes or none does.
            return stateContext.valvaTorEntity != null && stateContext.valvaTorEntity.hasValvaTorEventManager;
        }

        protected override void Execute(List<StateEntity> entities)
        {
            // One lookup per batch, used without a null check because Filter just required the
            // manager.
            var eventManager = stateContext.valvaTorEntity.valvaTorEventManager.Manager;

            foreach (var entity in entities)
            {
                // Same argument order as the instant-send system (eid, gid, p1 to p5, res,
                // jsonData, isOnDemand), but through AddEvent rather than AddEventAndSend.
                eventManager.AddEvent(entity.eventCustom.eid, entity.eventCustom.gid, entity.eventCustom.p1,
                    entity.eventCustom.p2, entity.eventCustom.p3, entity.eventCustom.p4, entity.eventCustom.p5, entity.eventCustom.res, entity.eventCustom.jsonData, entity.eventCustom.isOnDemand);
            }
        }
    }
}
