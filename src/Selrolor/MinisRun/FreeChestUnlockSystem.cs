/*
 * Unlocks free chests whose unlock time has passed. It rescans every FreeChest entity whenever the
 * current real time or a free chest is added.
 */
using System.Collections.Generic;
using Entitas;

// ReSharper disable once CheckNamespace
namespace Selrolor.MinisRun
{
	public class FreeChestUnlockSystem : ReactiveSystem<StateEntity>
	{
		private readonly StateContext stateContext;
		private readonly IGroup<StateEntity> freeChests;

		public FreeChestUnlockSystem(Contexts contexts) : base(contexts.state)
		{
			stateContext = contexts.state;
			freeChests = stateContext.GetGroup(StateMatcher.FreeChest);
		}

		protected override ICollector<StateEntity> GetTrigger(IContext<StateEntity> context) =>
			context.CreateCollector(StateMatcher.CurrentRealTime.Added(), StateMatcher.FreeChest.Added());

		/// <summary>
		/// No filtering is applied, so any trigger leads to a full scan of all free chests.
		/// </summary>
		protected override bool Filter(StateEntity entity) => true;

		protected override void Execute(List<StateEntity> entities)
		{
			var currentTime = stateContext.currentRealTime.CurrentTime;
			foreach (var freeChestEntity in freeChests.GetEntities())
			{
				// Chests that are already unlocked are skipped, so their stored time stays
				// unchanged.
				if (freeChestEntity.freeChest.IsLocked == false)
				{
					continue;
				}

				if (freeChestEntity.freeChest.UnlockTime <= currentTime)
				{
					// A chest due 30 seconds ago is unlocked, and its time is set to the current
					// time. A chest due at exactly the current time is unlocked as well.
					freeChestEntity.ReplaceFreeChest(false, currentTime);
				}
			}
		}
	}
}
