/*
 * When a ValvaTorRewardTransaction entity appears, sets isTransactionBegin on every entity
 * currently showing a reward ad and destroys the transaction entities. The group of
 * ValvaTorRewardAdsShow entities is created once in the constructor, and Entitas keeps it current.
 */
using System.Collections.Generic;
using Entitas;

namespace VALVATOR
{
    public class ValvaTorRewardAdCloseSystem : ReactiveSystem<StateEntity>
    {
        private readonly StateContext stateContext;
        private readonly IGroup<StateEntity> rewardsGroup;
    
        public ValvaTorRewardAdCloseSystem(Contexts context) : base(context.state)
        {
            stateContext = context.state;
            rewardsGroup = stateContext.GetGroup(StateMatcher.ValvaTorRewardAdsShow);
        }
        
        protected override ICollector<StateEntity> GetTrigger(IContext<StateEntity> context)
        {
            // A plain matcher collector reacts when entities enter the ValvaTorRewardTransaction
            // group.
            return context.CreateCollector(StateMatcher.ValvaTorRewardTransaction);
        }

        protected override bool Filter(StateEntity entity)
        {
            return true;
        }

        protected override void Execute(List<StateEntity> entities)
        {
            // Every show entity is flagged, however many transactions are in the batch.
            foreach (StateEntity valvaTorRewardAdsShowEntity in rewardsGroup.GetEntities())
            {
                valvaTorRewardAdsShowEntity.isTransactionBegin = true;
            }
            
            foreach (StateEntity entity in entities)
            {
                entity.isDestroyed = true;
            }
        }
    }
}
