/*
 * Forwards each EventAchievementComplete state entity to the ValvaTor event manager as an
 * achievement event carrying its achievementId.
 */
using System.Collections.Generic;
using Entitas;

namespace Selrolor.MinisRun
{
    public class ValvaTorEventAchievementCompleteSystem : ReactiveSystem<StateEntity>
    {
        readonly StateContext stateContext;

        public ValvaTorEventAchievementCompleteSystem(Contexts contexts) : base(contexts.state)
        {
            stateContext = contexts.state;
        }

        protected override ICollector<StateEntity> GetTrigger(IContext<StateEntity> context)
        {
            return context.CreateCollector(
                StateMatcher.EventAchievementComplete.Added()
            );
        }

        /// <summary>
        /// Events raised without an ValvaTor event manager are not forwarded.
        /// </summary>
        protected override bool Filter(StateEntity entity)
        {
            // The check ignores the entity and reads shared state, so the collected entities all
            // pass or are all dropped together.
            return stateContext.valvaTorEntity != null && stateContext.valvaTorEntity.hasValvaTorEventManager;
        }

        protected override void Execute(List<StateEntity> entities)
        {
            // Read once per batch and used without checks, since Filter ran just before and
            // required the manager. Each entity gives one call, in list order.
            var eventManager = stateContext.valvaTorEntity.valvaTorEventManager.Manager;

            foreach (var entity in entities)
            {
                eventManager.AddEventAchievementComplete(entity.eventAchievementComplete.achievementId);
            }
        }
    }
}
