using System.Collections.Generic;
using Entitas;

namespace Selrolor.MinisRun
{
    /// <summary>
    /// Sends the "consent-question" data-protection event each time the GDPR consent is about to be
    /// asked, naming how it was reached (auto or manual; initial, updated or from the settings).
    /// </summary>
    public class LogGdprConsentQuestionSystem : ReactiveSystem<StateEntity>
    {
        readonly StateContext stateContext;

        public LogGdprConsentQuestionSystem(Contexts contexts) : base(contexts.state)
        {
            stateContext = contexts.state;
        }

        protected override ICollector<StateEntity> GetTrigger(IContext<StateEntity> context)
        {
            return context.CreateCollector(StateMatcher.ValvaTorGdprShowConsentToolType);
        }

        protected override bool Filter(StateEntity entity)
        {
            return entity.hasValvaTorGdprShowConsentToolType && entity.valvaTorGdprShowConsentToolType.state != GDPRShowState.DontShow;
        }

        protected override void Execute(List<StateEntity> entities)
        {
            foreach (var entity in entities)
            {
                GDPRShowState state = entity.valvaTorGdprShowConsentToolType.state;
                StateEntity stateEntity = stateContext.CreateEntity();
                stateEntity.isValvaTorCall = true;
                stateEntity.AddEventCustom(ValvaTorEventsConstants.EID_CONSENT_QUESTION, ValvaTorEventsConstants.GID_DATA_PROTECTION,
                    ValvaTorEventsHelper.GetGDPR_P1_Event_Name(state), ValvaTorEventsHelper.GetGDPR_P2_Event_Name(state), null, null, null, null, null, false);
            }
        }
    }
}
