/*
 * Handles a request to open the free chest. It relocks the first free chest with a new unlock time
 * of the current real time plus a wait taken from balancing data, marks the request destroyed, and
 * saves the new unlock time as FreeChestDataSend.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Entitas;

// ReSharper disable once CheckNamespace
namespace Selrolor.MinisRun
{
	public class FreeChestResetSystem : ReactiveSystem<StateEntity>
	{
		private readonly StateContext stateContext;

		public FreeChestResetSystem(Contexts contexts) : base(contexts.state)
		{
			stateContext = contexts.state;
		}

		protected override ICollector<StateEntity> GetTrigger(IContext<StateEntity> context) => 
			context.CreateCollector(StateMatcher.OpenFreeChest.Added());

		/// <summary>
		/// No filtering is applied, so every added OpenFreeChest entity triggers a reset.
		/// </summary>
		protected override bool Filter(StateEntity entity) => true;

		protected override void Execute(List<StateEntity> entities)
		{
			foreach (var entity in entities)
			{
				// Only the first free chest is reset, however many exist.
				var freeChestEntity = stateContext.GetEntities(StateMatcher.FreeChest).FirstOrDefault();
				freeChestEntity.ReplaceFreeChest(true, GetNewFreeUnlockDate());
				
				entity.isDestroyed = true;
				
				var savedDataEntity = stateContext.CreateEntity();
				savedDataEntity.isSavedData = true;
				savedDataEntity.AddName("FreeChestDataSend");
				// This reads the unlock time after the replace above, so the saved value is the
				// new time rather than the old one.
				savedDataEntity.AddDateTime(freeChestEntity.freeChest.UnlockTime);
			}
		}

		private DateTime GetNewFreeUnlockDate()
		{
			var firstValue = stateContext.balancingDataEntity.gatchaBalancingData.Map
				.FirstOrDefault(x => x.Value.WaitTime > 0);
			
			return stateContext.currentRealTime.CurrentTime.AddSeconds(firstValue.Value.WaitTime);
		}
	}
}
