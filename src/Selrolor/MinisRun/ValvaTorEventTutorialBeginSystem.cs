/*
 * Forwards each EventTutorialBegin state entity to the ValvaTor event manager as a tutorial-begin
 * event with its stepId.
 */
using System.Collections.Generic;
using Entitas;
using VALVATOR;

namespace Selrolor.MinisRun
{
    public class ValvaTorEventTutorialBeginSystem : ReactiveSystem<StateEntity>
    {
        readonly StateContext stateContext;

        public ValvaTorEventTutorialBeginSystem(Contexts contexts) : base(contexts.state)
        {
            stateContext = contexts.state;
        }

        protected override ICollector<StateEntity> GetTrigger(IContext<StateEntity> context)
        {
            return context.CreateCollector(
                StateMatcher.EventTutorialBegin.Added()
            );
        }

        /// <summary>
        /// Events raised without an ValvaTor event manager are not forwarded.
        /// </summary>
        protected override bool Filter(StateEntity entity)
        {
            // Independent of the entity, so either every collected entity passes or none does.
            return stateContext.valvaTorEntity != null && stateContext.valvaTorEntity.hasValvaTorEventManager;
        }

        protected override void Execute(List<StateEntity> entities)
        {
            // One unchecked lookup per batch, valid because Filter just required the manager; each
            // entity then produces one call, in list order.
            var eventManager = stateContext.valvaTorEntity.valvaTorEventManager.Manager;

            foreach (var entity in entities)
            {
                eventManager.AddEventTutorialBegin(entity.eventTutorialBegin.stepId);
            }
        }
    }
}
