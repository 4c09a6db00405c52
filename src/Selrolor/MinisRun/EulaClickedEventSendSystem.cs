/*
 * For each state entity newly flagged for a terms-of-use click, creates a separate state entity
 * marked as a ValvaTor call, adds a custom event with the click and data-protection ids, and
 * destroys the request.
 */
using System.Collections.Generic;
using Entitas;

namespace Selrolor.MinisRun
{
    /// <summary>
    /// Sends the "eula-click" data-protection event for each click on the terms of use, then
    /// removes the request entity.
    /// </summary>
    public class EulaClickedEventSendSystem : ReactiveSystem<StateEntity>
    {
        readonly StateContext stateContext;

        public EulaClickedEventSendSystem(Contexts contexts) : base(contexts.state)
        {
            stateContext = contexts.state;
        }

        protected override ICollector<StateEntity> GetTrigger(IContext<StateEntity> context)
        {
            // Added() collects an entity only when the flag is set, not for later changes while it
            // stays set.
            return context.CreateCollector(StateMatcher.EulaClickedEventToBeSent.Added());
        }

        protected override bool Filter(StateEntity entity)
        {
            // Rechecks the flag, which may have been removed between collection and execution.
            return entity.isEulaClickedEventToBeSent;
        }

        protected override void Execute(List<StateEntity> entities)
        {
            foreach (var entity in entities)
            {
                StateEntity stateEntity = stateContext.CreateEntity();
                stateEntity.isValvaTorCall = true;
                stateEntity.AddEventCustom(ValvaTorEventsConstants.EID_EULA_CLICK,
                    ValvaTorEventsConstants.GID_DATA_PROTECTION, null, null, null, null, null, null, null, false);

                // Destroying the request makes each flagged entity produce exactly one event.
                entity.isDestroyed = true;
            }
        }
    }
}
