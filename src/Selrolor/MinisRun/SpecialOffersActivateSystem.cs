/*
 * Starts a special offer's countdown when a new scene loads while the HUD shows the home screen.
 * Candidates are offers that are done and whose end time is still DateTime.MinValue. A candidate
 * starts only if three things hold: its character is still locked, its store product has a server
 * price, and an unlocked character has been upgraded. Starting sets the end time to now plus the
 * offer's balancing minutes and clears the done flag.
 */
using System;
using System.Collections.Generic;
using Entitas;
using UnityEngine;

namespace Selrolor.MinisRun
{
	public class SpecialOffersActivateSystem :
		ReactiveSystem<UIEntity>
	{
		readonly UIContext uiContext;
		readonly StateContext stateContext;

		public SpecialOffersActivateSystem(Contexts contexts) :
			base(contexts.uI)
		{
			uiContext = contexts.uI;
			stateContext = contexts.state;
		}

		protected override ICollector<UIEntity> GetTrigger(IContext<UIEntity> context)
		{
			return context.CreateCollector(UIMatcher.NewSceneLoaded);
		}

		protected override bool Filter(UIEntity entity)
		{
			// This reads the single UI entity's HUD, not the triggering entity. Any NewSceneLoaded
			// event therefore passes only while the HUD shows the home screen.
			return uiContext.uIEntity != null &&
			       uiContext.uIEntity.hasHUD &&
			       uiContext.uIEntity.hUD.hud.Id == ScreenId.HomeScreen;
		}

		protected override void Execute(List<UIEntity> entities)
		{
			var specialOffers = stateContext.GetEntities(StateMatcher.SpecialOffer);

			var specialOfferBalancingData =
				stateContext.balancingDataEntity.specialOffersBalancingData.Map;

			foreach (var specialOffer in specialOffers)
			{
				if (specialOffer.specialOffer.IsDone == false)
				{
					continue;
				}

				var year = specialOffer.specialOffer.EndTime.Year;
				// An end time later than DateTime.MinValue means this offer already ran once. It is
				// skipped, and the offers after it in the list are still checked.
				if (year > DateTime.MinValue.Year)
				{
					continue;
				}

				if (IsSpecialOfferPossibleToActivate(specialOffer))
				{
					var data = specialOfferBalancingData[specialOffer.specialOffer.Id];
					var createdTime = data.Time;
					// For example, a balancing Time of 60 and a current time of 14:00:00 give an
					// end time of 15:00:00.
					var endTime = stateContext.currentRealTime.CurrentTime.AddMinutes(createdTime);

					specialOffer.ReplaceSpecialOffer(specialOffer.specialOffer.Id, false, endTime);
					// The screen is refreshed for each activated offer so it shows the new
					// countdown.
					uiContext.RefreshScreen();
				}
			}
		}

		bool IsSpecialOfferPossibleToActivate(StateEntity offer)
		{
			return IsCharacterLocked(offer) && IsOfferAvailableOnServer(offer) && WasAnyCharacterUpgradeDone();
		}

		bool IsCharacterLocked(StateEntity offer)
		{
			var data = SpecialOffersHelper.GetCharDataFromOffer(offer.specialOffer.Id);
			return data.Unlocked == false;
		}

		bool IsOfferAvailableOnServer(StateEntity offer)
		{
			// Without server price data the offer counts as unavailable and stays inactive.
			if (stateContext.valvaTorEntity == null ||
			    stateContext.valvaTorEntity.valvaTorIapItemPriceData == null ||
			    stateContext.valvaTorEntity.valvaTorIapItemPriceData.pricesDictionary == null)
			{
				return false;
			}

			var pricesDictionary = stateContext.valvaTorEntity.valvaTorIapItemPriceData.pricesDictionary;
			var shopIapsBalancingDataMap = stateContext.balancingDataEntity.shopIAPsBalancingData.Map;
			var specialOfferBalancingDataMap =
				stateContext.balancingDataEntity.specialOffersBalancingData.Map;

			var specialOfferBalancingData = specialOfferBalancingDataMap[offer.specialOffer.Id];
			// The offer id leads to its balancing entry, whose Iapid selects the shop IAP entry.
			// That entry's Productid must be a key in the server price dictionary.
			var shopIapsBalancingData = shopIapsBalancingDataMap[specialOfferBalancingData.Iapid];

			return pricesDictionary.ContainsKey(shopIapsBalancingData.Productid);
		}

		bool WasAnyCharacterUpgradeDone()
		{
			var characterStaticBalancingDataMap =
				stateContext.balancingDataEntity.characterStaticBalancingData.Map;

			// Returns true at the first unlocked character above level 1; locked characters never
			// count.
			foreach (var charData in characterStaticBalancingDataMap)
			{
				var characterData = DataProviderHelper.GetCharData(charData.Value.ID);

				if (characterData.Unlocked == false)
				{
					continue;
				}

				if (characterData.Level > 1)
				{
					return true;
				}
			}

			return false;
		}
	}
}
