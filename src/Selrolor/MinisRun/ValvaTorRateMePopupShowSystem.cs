/*
 * When the ValvaTorRateMe flag is added, opens the RateMePopup dialog if the saved RateMeShown
 * count is below the balancing data's show frequency. It then marks the session as having shown
 * the popup and destroys the request. Requests at or over the limit are left alive.
 */
using System.Collections.Generic;
using Entitas;
using VALVATOR;

namespace Selrolor.MinisRun
{
    public class ValvaTorRateMePopupShowSystem : ReactiveSystem<StateEntity>
    {
        private readonly UIContext uiContext;
        private readonly StateContext stateContext;
    
        public ValvaTorRateMePopupShowSystem(Contexts context) : base(context.state)
        {
            stateContext = context.state;
            uiContext = context.uI;
        }
    
        protected override ICollector<StateEntity> GetTrigger(IContext<StateEntity> context)
        {
            return context.CreateCollector(StateMatcher.ValvaTorRateMe.Added());
        }
    
        protected override bool Filter(StateEntity entity)
        {
            // The flag is checked again because it may have been removed between collection and
            // execution.
            return stateContext.valvaTorEntity != null && entity.isValvaTorRateMe;
        }
    
        protected override void Execute(List<StateEntity> entities)
        {
            foreach (StateEntity entity in entities)
            {
                if (entity.isValvaTorRateMe)
                {
                    // Expects exactly one entity named RateMeShown; SingleEntity throws if there
                    // are none or several.
                    StateEntity rateMeShownAmount = stateContext.GetEntitiesWithName("RateMeShown").SingleEntity();
                    // With Ratemeshowfrequency 3, for example, a count of 2 opens the popup and a
                    // count of 3 does not.
                    if (rateMeShownAmount.integer.Amount < stateContext.balancingDataEntity.valvaTorBalancingData.Data.Ratemeshowfrequency)
                    {
                        stateContext.sessionEntity.isValvaTorRateMeShownInSession = true;
                        uiContext.OpenDialog<RateMePopup>(true);
                        entity.isDestroyed = true;
                    }
                }
            }
        }
    }
}
