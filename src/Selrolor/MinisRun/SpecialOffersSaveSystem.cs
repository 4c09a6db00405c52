/*
 * Serializes special offer state to JSON whenever an offer is added or replaced. The JSON is
 * handed off on a new SavedData entity named SpecialOffersStateSend.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;

namespace Selrolor.MinisRun
{
	public class SpecialOffersSaveSystem :
		ReactiveSystem<StateEntity>
	{
		readonly StateContext stateContext;

		public SpecialOffersSaveSystem(Contexts contexts) :
			base(contexts.state)
		{
			stateContext = contexts.state;
		}

		protected override ICollector<StateEntity> GetTrigger(IContext<StateEntity> context)
		{
			return context.CreateCollector(StateMatcher.SpecialOffer);
		}

		protected override bool Filter(StateEntity entity)
		{
			return entity.hasSpecialOffer;
		}

		protected override void Execute(List<StateEntity> entities)
		{
			// Only the entities collected since the last run are written, so the JSON lists the
			// offers that changed, not necessarily all of them.
			var specialOffersState = new List<SpecialOfferState>();

			foreach (var offer in entities)
			{
				specialOffersState.Add(new SpecialOfferState
				{
					offerId = offer.specialOffer.Id,
					isDone = offer.specialOffer.IsDone,
					offerEndTime = offer.specialOffer.EndTime.DateTimeToUnixTimestamp()
				});
			}

			var summaryData = JsonUtility.ToJson(new SpecialOffersStateData(specialOffersState));

			var saveData = stateContext.CreateEntity();
			saveData.isSavedData = true;
			saveData.AddName("SpecialOffersStateSend");
			saveData.AddStringData(summaryData);
		}
	}
}
