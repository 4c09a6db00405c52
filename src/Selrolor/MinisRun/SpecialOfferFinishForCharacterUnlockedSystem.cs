/*
 * Ends any special offer tied to a character as soon as the UI reports that character unlocked.
 * For each unlock event, offers whose character data id matches the unlocked id are replaced as
 * done with their end time kept. SpecialOffersSaveSystem then collects the replaced offers.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;

namespace Selrolor.MinisRun
{
	public class SpecialOfferFinishForCharacterUnlockedSystem :
		ReactiveSystem<UIEntity>
	{
		readonly StateContext stateContext;

		public SpecialOfferFinishForCharacterUnlockedSystem(Contexts contexts) :
			base(contexts.uI)
		{
			stateContext = contexts.state;
		}

		protected override ICollector<UIEntity> GetTrigger(IContext<UIEntity> context)
		{
			return context.CreateCollector(UIMatcher.UICharacterUnlocked);
		}

		protected override bool Filter(UIEntity entity)
		{
			return true;
		}

		protected override void Execute(List<UIEntity> entities)
		{
			var specialOffers = stateContext.GetEntities(StateMatcher.SpecialOffer);
			// With no offers there is nothing to match, so the unlock events are ignored.
			if (specialOffers.Length <= 0)
			{
				return;
			}

			foreach (var uiEntity in entities)
			{
				var characterId = uiEntity.uICharacterUnlocked.CharId;

				foreach (var specialOffer in specialOffers)
				{
					var data = SpecialOffersHelper.GetCharDataFromOffer(specialOffer.specialOffer.Id);
					if (data.Id == characterId)
					{
						specialOffer.ReplaceSpecialOffer(specialOffer.specialOffer.Id, true, specialOffer.specialOffer.EndTime);
					}
				}
			}
		}
	}
}
