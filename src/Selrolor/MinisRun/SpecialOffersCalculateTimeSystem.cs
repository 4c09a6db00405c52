using System.Collections.Generic;
using Entitas;

namespace Selrolor.MinisRun
{
	/// <summary>
	/// Reacts to each clock tick. It walks the offers that are not done, but the loop leaves them
	/// unchanged.
	/// </summary>
	public class SpecialOffersCalculateTimeSystem :
		ReactiveSystem<StateEntity>
	{
		readonly StateContext stateContext;

		readonly IGroup<StateEntity> specialOffers;

		public SpecialOffersCalculateTimeSystem(Contexts contexts) :
			base(contexts.state)
		{
			stateContext = contexts.state;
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
			// The current time is read here, though nothing below uses it yet.
			var currentRealTime = stateContext.currentRealTime.CurrentTime;

			foreach (var offer in specialOffers.GetEntities())
			{
				if (offer.specialOffer.IsDone)
				{
					continue;
				}
			}
		}
	}
}
