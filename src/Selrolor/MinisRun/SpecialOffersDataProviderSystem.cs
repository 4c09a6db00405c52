/*
 * Answers UI entities that gain Setup and carry the special offers request flag. Execute walks the
 * state entities holding a special offer and skips those that are done. It turns each remaining
 * one into a SpecialOfferState with isDone false and its end time converted to a Unix timestamp.
 * It then attaches the one resulting list to every request in the batch.
 */
using System.Collections.Generic;
using Entitas;

namespace Selrolor.MinisRun
{
    /// <summary>
    /// Answers special offer requests with the offers that are running (not done), in their saved
    /// form.
    /// </summary>
    public class SpecialOffersDataProviderSystem : ReactiveSystem<UIEntity> {
        /// <summary>
        /// Group of state entities that have a special offer; it is read in full on each Execute.
        /// </summary>
        private readonly IGroup<StateEntity> specialOffers;

        public SpecialOffersDataProviderSystem(Contexts contexts) : base(contexts.uI) {
            specialOffers = contexts.state.GetGroup(StateMatcher.SpecialOffer);
        }

        protected override ICollector<UIEntity> GetTrigger(IContext<UIEntity> context) {
            return context.CreateCollector(UIMatcher.Setup);
        }

        protected override bool Filter(UIEntity entity) {
            return entity.isUISpecialOffersRequest;
        }

        protected override void Execute(List<UIEntity> entities) {
            var offers = new List<SpecialOfferState>();
            foreach (StateEntity offer in specialOffers.GetEntities()) {
                if (!offer.specialOffer.IsDone) {
                    offers.Add(new SpecialOfferState {
                        offerId = offer.specialOffer.Id,
                        isDone = false,
                        offerEndTime = offer.specialOffer.EndTime.DateTimeToUnixTimestamp()
                    });
                }
            }

            foreach (UIEntity entity in entities) {
                entity.AddUISpecialOffersResponse(offers);
            }
        }
    }
}
