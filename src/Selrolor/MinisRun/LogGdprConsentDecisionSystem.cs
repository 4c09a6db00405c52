/*
 * Turns consent flags on state entities into analytics events. An entity that gains the accepted,
 * declined or providers-send-request flag causes a new state entity to be created, flagged as a
 * ValvaTor call and carrying a custom data-protection event. The request entity itself is left as
 * it is. Every event of a batch shares the second parameter, derived from the consent tool type
 * held by the ValvaTor entity.
 */
using System.Collections.Generic;
using Entitas;

namespace Selrolor.MinisRun
{
    /// <summary>
    /// Sends the "consent-decision" data-protection event for the answer given on the GDPR consent
    /// screen, accepted or declined, and the "preferences-decision" event with the partners' answers
    /// when their list is submitted.
    /// </summary>
    public class LogGdprConsentDecisionSystem : ReactiveSystem<StateEntity>
    {
        readonly StateContext stateContext;

        public LogGdprConsentDecisionSystem(Contexts contexts) : base(contexts.state)
        {
            stateContext = contexts.state;
        }

        protected override ICollector<StateEntity> GetTrigger(IContext<StateEntity> context)
        {
            return context.CreateCollector(StateMatcher.ValvaTorGdprConsentAccepted.Added(), StateMatcher.ValvaTorGdprConsentDeclined.Added(),
                StateMatcher.ValvaTorGdprProvidersSendRequest.Added());
        }

        protected override bool Filter(StateEntity entity)
        {
            // The flag is checked again because it may have been removed between collection and
            // execution.
            return entity.isValvaTorGdprConsentAccepted || entity.isValvaTorGdprConsentDeclined || entity.isValvaTorGdprProvidersSendRequest;
        }

        protected override void Execute(List<StateEntity> entities)
        {
            // This is read once per batch and needs the ValvaTor entity to exist and hold a
            // consent tool type; otherwise the component access fails.
            string shown = ValvaTorEventsHelper.GetGDPR_P2_Event_Name(stateContext.valvaTorEntity.valvaTorGdprShowConsentToolType.state);

            foreach (var entity in entities)
            {
                StateEntity stateEntity = stateContext.CreateEntity();
                stateEntity.isValvaTorCall = true;
                // An entity carrying the providers request and a decision flag yields only the
                // preferences event, because the loop continues past the decision.
                if (entity.isValvaTorGdprProvidersSendRequest)
                {
                    stateEntity.AddEventCustom(ValvaTorEventsConstants.EID_PREFERENCES_DECISION, ValvaTorEventsConstants.GID_DATA_PROTECTION,
                        null, shown, null, null, null, null, ValvaTorEventsHelper.GetGDPRConsentProvidersJson(), false);
                    continue;
                }
                // If both the accepted and the declined flags are set, "accepted" is sent.
                string decision = entity.isValvaTorGdprConsentAccepted ? "accepted" : "declined";
                stateEntity.AddEventCustom(ValvaTorEventsConstants.EID_CONSENT_DECISION, ValvaTorEventsConstants.GID_DATA_PROTECTION,
                    decision, shown, null, null, null, null, null, false);
            }
        }
    }
}
