/*
 * Groups the special offer systems in run order: loading, expiry on each clock tick, ending on
 * character unlock, then saving.
 */
namespace Selrolor.MinisRun
{
	public class SpecialOffersSystems : Feature
	{
		public SpecialOffersSystems(Contexts contexts) : base("SpecialOffers")
		{
			Add(new SpecialOffersInitializeSystem(contexts));
			Add(new SpecialOffersCalculateTimeSystem(contexts));
			Add(new SpecialOfferFinishForCharacterUnlockedSystem(contexts));

			Add(new SpecialOffersSaveSystem(contexts));
		}
	}
}
