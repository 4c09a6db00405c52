/*
 * Sets the free chest's first unlock time the first time the shop screen becomes active. It locks
 * the first free chest until the current real time plus InitialWaitTime. It then writes two
 * saved-data entities: one marking that the initial time was set, and one holding the new unlock
 * date.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Entitas;

// ReSharper disable once CheckNamespace
namespace Selrolor.MinisRun
{
	public class FreeChestSetInitialTimeSystem : ReactiveSystem<StateEntity>
	{
		private readonly StateContext stateContext;

		public FreeChestSetInitialTimeSystem(Contexts contexts) : base(contexts.state)
		{
			stateContext = contexts.state;
		}

		protected override ICollector<StateEntity> GetTrigger(IContext<StateEntity> context) => 
			context.CreateCollector(StateMatcher.ActiveScreen);

		/// <summary>
		/// Only changes to the shop screen get through; other screens are filtered out.
		/// </summary>
		protected override bool Filter(StateEntity entity) => 
			entity.activeScreen.ScreenId == ScreenId.ShopScreen;

		protected override void Execute(List<StateEntity> entities)
		{
			var freeChestEntity = stateContext.GetEntities(StateMatcher.FreeChest).FirstOrDefault();
			
			var currentData = stateContext.GetEntitiesWithName("FreeChestInitialData").SingleEntity();
			// Returns once the stored flag is true, so the initial wait is applied only while the
			// flag is still false.
			if (currentData.boolean.Value)
			{
				return;
			}
			
			freeChestEntity.ReplaceFreeChest(true, GetNewFreeUnlockDate());
			
			var savedDataEntity = stateContext.CreateEntity();
			savedDataEntity.isSavedData = true;
			savedDataEntity.AddName("FreeChestInitialDataSend");
			savedDataEntity.AddBoolean(true);
			
			var savedChestDataEntity = stateContext.CreateEntity();
			savedChestDataEntity.isSavedData = true;
			savedChestDataEntity.AddName("FreeChestDataSend");
			// This reads UnlockTime after the replace above, so the saved date is the newly
			// computed one.
			savedChestDataEntity.AddDateTime(freeChestEntity.freeChest.UnlockTime);
		}

		private DateTime GetNewFreeUnlockDate()
		{
			var firstValue = stateContext.balancingDataEntity.gatchaBalancingData.Map
				.FirstOrDefault(x => x.Value.InitialWaitTime > 0);
			
			return stateContext.currentRealTime.CurrentTime.AddSeconds(firstValue.Value.InitialWaitTime);
		}
	}
}
