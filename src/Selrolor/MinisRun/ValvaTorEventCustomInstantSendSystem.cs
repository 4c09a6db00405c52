/*
 * Forwards each EventCustomSend state entity to the ValvaTor event manager through
 * AddEventAndSend, passing the ten fields of the entity's nested component object unchanged.
 */
using System.Collections.Generic;
using Entitas;

namespace Selrolor.MinisRun
{
    public class ValvaTorEventCustomInstantSendSystem : ReactiveSystem<StateEntity>
    {
        public readonly StateContext stateContext;

        public ValvaTorEventCustomInstantSendSystem(Contexts contexts) : base(contexts.state)
        {
            stateContext = contexts.state;

        }

        protected override ICollector<StateEntity> GetTrigger(IContext<StateEntity> context)
        {
            return context.CreateCollector(
                StateMatcher.EventCustomSend.Added()
            );
        }

        /// <summary>
        /// Events raised without an ValvaTor event manager are not forwarded.
        /// </summary>
        protected override bool Filter(StateEntity entity)
        {
            // Shared state only, so a missing manager drops the whole batch rather than single
            // entities.
            return stateContext.valvaTorEntity != null && stateContext.valvaTorEntity.hasValvaTorEventManager;
        }

        protected override void Execute(List<StateEntity> entities)
        {
            // Fetched once per batch and used unchecked, since Filter has just required it.
            var eventManager = stateContext.valvaTorEntity.valvaTorEventManager.Manager;

            foreach (var entity in entities)
            {
                // Argument order is eid, gid, p1 to p5, res, jsonData, isOnDemand;
                // ValvaTorEventCustomSystem passes the same order to AddEvent.
                eventManager.AddEventAndSend(entity.eventCustomSend.component.eid, entity.eventCustomSend.component.gid, entity.eventCustomSend.component.p1,
                    entity.eventCustomSend.component.p2, entity.eventCustomSend.component.p3, entity.eventCustomSend.component.p4, entity.eventCustomSend.component.p5, entity.eventCustomSend.component.res, entity.eventCustomSend.component.jsonData, entity.eventCustomSend.component.isOnDemand);
            }
        }
    }
}
