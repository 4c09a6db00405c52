using System.Collections.Generic;
using Entitas;

namespace Selrolor.MinisRun
{
	/// <summary>
	/// Reacts to each clock tick: an offer that is not done and whose end time has passed is marked
	/// done, keeping its end time, and the screen is refreshed without it.
	/// </summary>
	public class SpecialOffersCalculateTimeSystem :
		ReactiveSystem<StateEntity>
	{
		readonly StateContext stateContext;
		readonly UIContext uiContext;

		readonly IGroup<StateEntity> specialOffers;

		public SpecialOffersCalculateTimeSystem(Contexts contexts) :
			base(contexts.state)
		{
			stateContext = contexts.state;
			uiContext = contexts.uI;
			specialOffers = stateContext.GetGroup(StateMatcher.SpecialOffer);
		}

		protected override ICollector<StateEntity> GetTrigger(IContext<StateEntity> context)
		{
			return context.CreateCollector(StateMatcher.CurrentRealTime);
		}

		protected override bool Filter(StateEntity entity)
		{
			return true;
		}

		protected override void Execute(List<StateEntity> entities)
		{
			var currentRealTime = stateContext.currentRealTime.CurrentTime;

			foreach (var offer in specialOffers.GetEntities())
			{
				if (offer.specialOffer.IsDone)
				{
					continue;
				}

				if (offer.specialOffer.EndTime <= currentRealTime)
				{
					offer.ReplaceSpecialOffer(offer.specialOffer.Id, true, offer.specialOffer.EndTime);
					uiContext.RefreshScreen();
				}
			}
		}
	}
}
