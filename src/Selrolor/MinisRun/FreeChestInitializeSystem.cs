/*
 * Creates locked FreeChest entities at startup, one for each free entry in the gacha balancing
 * data, each unlocking at the current real time plus that entry's wait time. When the saved
 * FreeChestData entity loses ToLoad, it overwrites every free chest's unlock time with the stored
 * date. Initialize and Execute share the freeChests group, so Execute acts on whatever chests
 * exist at that point.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Entitas;

// ReSharper disable once CheckNamespace
namespace Selrolor.MinisRun
{
	
	public class FreeChestInitializeSystem : ReactiveSystem<StateEntity>, IInitializeSystem
	{
		private readonly StateContext stateContext;
		private readonly IGroup<StateEntity> freeChests;

		public FreeChestInitializeSystem(Contexts contexts) : base(contexts.state)
		{
			stateContext = contexts.state;
			freeChests = stateContext.GetGroup(StateMatcher.FreeChest);
		}
		
		public void Initialize()
		{
			// Returns early when free chests already exist, so running initialization again does
			// not create duplicates.
			if (freeChests.GetEntities().Length > 0)
			{
				return;
			}
			
			var freeChestsData = GetFreeChestsData();
			foreach (var pair in freeChestsData)
			{
				stateContext
					.CreateEntity()
					.AddFreeChest(true, GetNewFreeUnlockDate(pair.Value));
			}
		}

		/// <summary>
		/// Fires when an entity loses its ToLoad component; the filter then keeps only saved data
		/// named FreeChestData.
		/// </summary>
		protected override ICollector<StateEntity> GetTrigger(IContext<StateEntity> context) => 
			context.CreateCollector(StateMatcher.ToLoad.Removed());

		protected override bool Filter(StateEntity entity) => 
			entity.isSavedData && entity.name.Name == "FreeChestData";

		protected override void Execute(List<StateEntity> entities)
		{
			var tutorialFreeUnlockComponent = stateContext.GetEntitiesWithName("FreeChestData").SingleEntity();
			foreach (var freeChestEntity in freeChests.GetEntities())
			{
				// Every free chest is relocked and given the same stored time, whatever its own
				// balancing entry says.
				freeChestEntity.ReplaceFreeChest(
					true, 
					tutorialFreeUnlockComponent.dateTime.Value);
			}
		}

		private DateTime GetNewFreeUnlockDate(ChestData data)
		{
			return stateContext.currentRealTime.CurrentTime.AddSeconds(data.WaitTime);
		}

		private IEnumerable<KeyValuePair<int, ChestData>> GetFreeChestsData()
		{
			// An entry counts as free only if its wait time is positive and neither price is
			// positive. For example, WaitTime 600 with both prices 0 qualifies.
			return stateContext.balancingDataEntity.gatchaBalancingData.Map
				.Where(x => x.Value.WaitTime > 0 && x.Value.PriceHC <= 0 && x.Value.PriceSC <= 0);
		}
	}
}
