/*
 * Reacts to UI entities that gain UIAction and carry a special offer bought component. For each
 * one, it looks up the offer's data by id and creates a state entity that asks the store to buy
 * the offer's IAP product, passing on the origin the tap carried.
 */
using System.Collections.Generic;
using Entitas;

namespace Selrolor.MinisRun
{
    /// <summary>
    /// Turns a tapped special offer into a buy request to the store for the product it sells.
    /// </summary>
    public class SpecialOfferInputSystem : ReactiveSystem<UIEntity>
    {
        private readonly StateContext stateContext;

        public SpecialOfferInputSystem(Contexts contexts) : base(contexts.uI)
        {
            this.stateContext = contexts.state;
        }

        protected override ICollector<UIEntity> GetTrigger(IContext<UIEntity> context)
        {
            return context.CreateCollector(UIMatcher.UIAction);
        }

        protected override bool Filter(UIEntity entity)
        {
            return entity.hasUISpecialOfferBought;
        }

        protected override void Execute(List<UIEntity> entities)
        {
            foreach (var entity in entities)
            {
                SpecialOfferData offer = SpecialOffersHelper.GetSpecialOfferData(entity.uISpecialOfferBought.OfferId);
                stateContext.CreateEntity().AddValvaTorIapBuyRequest(offer.IapData.IapProductId, entity.uISpecialOfferBought.origin);
                // The UI entity is consumed here, while the buy request continues on the new state
                // entity.
                entity.isDestroyed = true;
            }
        }
    }
}
