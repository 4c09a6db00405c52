/*
 * For each state entity that gains a gender-gate choice, creates a separate state entity flagged
 * as a ValvaTor call whose custom data-protection event carries the chosen gender. The entity
 * holding the choice is not changed.
 */
using System.Collections.Generic;
using Entitas;

namespace Selrolor.MinisRun
{
    /// <summary>
    /// Sends the "gender-question" data-protection event with the gender chosen on the gender gate.
    /// </summary>
    public class LogGenderQuestionSystem : ReactiveSystem<StateEntity>
    {
        readonly StateContext stateContext;

        public LogGenderQuestionSystem(Contexts contexts) : base(contexts.state)
        {
            stateContext = contexts.state;
        }

        protected override ICollector<StateEntity> GetTrigger(IContext<StateEntity> context)
        {
            return context.CreateCollector(StateMatcher.ValvaTorGenderGateSelected.Added());
        }

        protected override bool Filter(StateEntity entity)
        {
            // The component is checked again because it may have been removed after collection.
            return entity.hasValvaTorGenderGateSelected;
        }

        protected override void Execute(List<StateEntity> entities)
        {
            foreach (var entity in entities)
            {
                StateEntity stateEntity = stateContext.CreateEntity();
                stateEntity.isValvaTorCall = true;
                // ToString gives the enum member's name, and ToLower sends it in lower case.
                stateEntity.AddEventCustom(ValvaTorEventsConstants.EID_GENDER_QUESTION, ValvaTorEventsConstants.GID_DATA_PROTECTION,
                    entity.valvaTorGenderGateSelected.gender.ToString().ToLower(), null, null, null, null, null, null, false);
            }
        }
    }
}
