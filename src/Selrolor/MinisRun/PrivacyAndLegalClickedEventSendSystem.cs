/*
 * Each flagged state entity is swapped for a new entity that is marked as a ValvaTor call and
 * carries the custom event with its ids and no extra parameters. The request entity is then marked
 * destroyed.
 */
using System.Collections.Generic;
using Entitas;

namespace Selrolor.MinisRun
{
    /// <summary>
    /// Sends the "privacy-policy-click" data-protection event for each click on a privacy policy
    /// link, then removes the request entity.
    /// </summary>
    public class PrivacyAndLegalClickedEventSendSystem : ReactiveSystem<StateEntity>
    {
        readonly StateContext stateContext;

        public PrivacyAndLegalClickedEventSendSystem(Contexts contexts) : base(contexts.state)
        {
            stateContext = contexts.state;
        }

        protected override ICollector<StateEntity> GetTrigger(IContext<StateEntity> context)
        {
            // Added() reacts only when the flag goes from absent to present, so a flag that stays
            // set does not send the event again.
            return context.CreateCollector(StateMatcher.PrivacyAndLegalClickedEventToBeSent.Added());
        }

        protected override bool Filter(StateEntity entity)
        {
            // Checks the flag again because it may have been cleared between collection and
            // execution.
            return entity.isPrivacyAndLegalClickedEventToBeSent;
        }

        protected override void Execute(List<StateEntity> entities)
        {
            foreach (var entity in entities)
            {
                StateEntity stateEntity = stateContext.CreateEntity();
                stateEntity.isValvaTorCall = true;
                stateEntity.AddEventCustom(ValvaTorEventsConstants.EID_PRIVACY_POLICY_CLICK,
                    ValvaTorEventsConstants.GID_DATA_PROTECTION, null, null, null, null, null, null, null, false);

                entity.isDestroyed = true;
            }
        }
    }
}
