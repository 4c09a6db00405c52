/*
 * Handles the player's answer from the rate-me popup. Each answer entity, whether now, later,
 * don't-like or closed, writes a RateMeShownSend saved-data entity holding the RateMeShown count
 * plus one. The now answer also asks the utility manager for the app-rating popup. The now and
 * don't-like answers both save a RateMeDontLikeSend value of true. Every handled entity is
 * destroyed.
 */
using System.Collections.Generic;
using Entitas;

namespace VALVATOR
{
    public class ValvaTorRateMeSystem : ReactiveSystem<StateEntity>, IInitializeSystem
    {
        private readonly StateContext stateContext;

        /// <summary>
        /// Set in Initialize only when the valvaTor entity exists; Execute only calls it for the
        /// now answer.
        /// </summary>
        private VALVATORUtilityManager utilityManager;

        public ValvaTorRateMeSystem(Contexts context) : base(context.state)
        {
            this.stateContext = context.state;
        }

        public void Initialize()
        {
            if (this.stateContext.valvaTorEntity == null)
            {
                return;
            }

            utilityManager = stateContext.valvaTorEntity.valvaTorUtilityManager.Manager;
        }

        protected override ICollector<StateEntity> GetTrigger(IContext<StateEntity> context)
        {
            return context.CreateCollector(StateMatcher.ValvaTorRateMeNow.Added(), StateMatcher.ValvaTorRateMeLater.Added(), StateMatcher.ValvaTorRateMeDontLike.Added(), StateMatcher.ValvaTorRateMeClosed.Added());
        }

        protected override bool Filter(StateEntity entity)
        {
            return this.stateContext.valvaTorEntity != null && (entity.isValvaTorRateMeNow || entity.isValvaTorRateMeLater || entity.isValvaTorRateMeDontLike || entity.isValvaTorRateMeClosed);
        }

        protected override void Execute(List<StateEntity> entities)
        {
            foreach (StateEntity entity in entities)
            {
                // Every answer entity increments the count, including later and closed, so each
                // one writes its own saved entity.
                SaveRateMeShownFrequency();

                if (entity.isValvaTorRateMeNow)
                {
                    utilityManager.RequestRateThisAppPopup();
                    MarkThatPlayerAnswered();
                }
                
                // The later and closed answers add nothing beyond the saved count.
                if (entity.isValvaTorRateMeLater)
                {
                }

                if (entity.isValvaTorRateMeDontLike)
                {
                    MarkThatPlayerAnswered();
                }

                if (entity.isValvaTorRateMeClosed)
                {
                }

                entity.isDestroyed = true;
            }
        }

        private void SaveRateMeShownFrequency()
        {
            StateEntity rateMeShownAmount = stateContext.GetEntitiesWithName("RateMeShown").SingleEntity();
            var rateMeShownAmountSend = stateContext.CreateEntity();
            rateMeShownAmountSend.isSavedData = true;
            rateMeShownAmountSend.AddName("RateMeShownSend");
            // The existing count is only read. A new saved entity carries the incremented value: a
            // count of 2 writes 3.
            rateMeShownAmountSend.AddInteger(rateMeShownAmount.integer.Amount+1);
        }

        private void MarkThatPlayerAnswered()
        {
            var rateMeAnsweredSend = stateContext.CreateEntity();
            rateMeAnsweredSend.isSavedData = true;
            // Both the now and the don't-like answers write this same name with true.
            rateMeAnsweredSend.AddName("RateMeDontLikeSend");
            rateMeAnsweredSend.AddBoolean(true);
        }
    }
}
