/*
 * When the ValvaTorRewardNotAwarded flag is added, checks whether the same entity records a
 * resurrect, revive or relay purchase. If so, it requests the end screen through a UI action
 * entity. Every triggering entity is destroyed whether or not the end screen was requested.
 */
using System.Collections.Generic;
using Entitas;

namespace VALVATOR
{
    public class ValvaTorRewardValidationSystem : ReactiveSystem<StateEntity>
    {
        private readonly UIContext uIContext;

        public ValvaTorRewardValidationSystem(Contexts context) : base(context.state)
        {
            uIContext = context.uI;
        }

        protected override ICollector<StateEntity> GetTrigger(IContext<StateEntity> context)
        {
            return context.CreateCollector(StateMatcher.ValvaTorRewardNotAwarded.Added());
        }

        protected override bool Filter(StateEntity entity)
        {
            return true;
        }

        protected override void Execute(List<StateEntity> entities)
        {
            foreach (StateEntity entity in entities)
            {
                // Any one of the three is enough: the resurrect purchase is a data component,
                // while revive and relay are flags.
                if (entity.hasBoughtPlayerResurect
                    || entity.isBoughtPlayerRevive
                    || entity.isBoughtPlayerRelay)
                {
                    UIEntity uiEntity = uIContext.CreateEntity();
                    uiEntity.isEndScreenShow = true;
                    uiEntity.isUIAction = true;
                }
                
                // Destroying the entity in every case keeps an unmatched entity from being left
                // behind.
                entity.isDestroyed = true;
            }
        }
    }
}
