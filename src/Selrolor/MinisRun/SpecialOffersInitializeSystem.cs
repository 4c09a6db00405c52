/*
 * Builds the special offer entities once save data has loaded. Initialize registers this system as
 * a save-data-loaded listener. OnDataLoaded then creates one offer per balancing entry as done,
 * with a DateTime.MinValue end time, which marks it as never started. It then overlays any saved
 * state parsed from the SpecialOffersState JSON.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Entitas;
using UnityEngine;

namespace Selrolor.MinisRun
{
	public class SpecialOffersInitializeSystem :
		IInitializeSystem,
		ISaveDataLoadedListener
	{
		readonly StateContext stateContext;
		readonly UIContext uiContext;

		public SpecialOffersInitializeSystem(Contexts contexts)
		{
			stateContext = contexts.state;
			uiContext = contexts.uI;
		}

		public void Initialize()
		{
			uiContext.CreateEntity()
				.AddSaveDataLoadedListener(this);
		}

		public void OnDataLoaded()
		{
			var specialOffers = new List<StateEntity>();

			var specialOfferBalancingData =
				stateContext.balancingDataEntity.specialOffersBalancingData.Map;

			foreach (var offer in specialOfferBalancingData)
			{
				var specialOffer = stateContext.CreateEntity();
				specialOffer.AddSpecialOffer(offer.Value.Id, true, DateTime.MinValue);
				specialOffers.Add(specialOffer);
			}

			var specialOffersDataEntity =
				stateContext.GetEntitiesWithName("SpecialOffersState").SingleEntity();

			// An empty saved string leaves every offer in its default never-started state.
			if (string.IsNullOrEmpty(specialOffersDataEntity.stringData.Value))
			{
				return;
			}

			var dataJson = specialOffersDataEntity.stringData.Value;
			var specialOffersStateData = JsonUtility.FromJson<SpecialOffersStateData>(dataJson);

			foreach (var data in specialOffersStateData.SpecialOffersState)
			{
				var offer = specialOffers.FirstOrDefault(x => x.specialOffer.Id == data.offerId);

				// Saved entries whose id has no balancing entry are dropped.
				if (offer == null)
				{
					continue;
				}

				var endTime = DateTimeHelper.UnixTimestampToDateTime(data.offerEndTime);
				offer.ReplaceSpecialOffer(data.offerId, data.isDone, endTime);
			}
		}
	}
}
