/*
 * Decides whether any character can be upgraded now and pushes the answer into every
 * upgrade-possible tutorial trigger. The check runs when save data finishes loading and after each
 * completed transaction. Each check ends by creating a trigger-changed marker so that
 * TutorialNotifyTriggersChangeSystem notifies the triggers.
 */
using System.Collections.Generic;
using Entitas;

namespace Selrolor.MinisRun
{
	public class TutorialTriggerCharacterUpgradePossibleSystem : ReactiveSystem<StateEntity>, ISaveDataLoadedListener
	{
		private readonly StateContext stateContext;

		public TutorialTriggerCharacterUpgradePossibleSystem(Contexts contexts) : base(contexts.state)
		{
			stateContext = contexts.state;
			// The listener is registered on a new UI entity so that the save-data load can call
			// OnDataLoaded.
			var meta = contexts.uI.CreateEntity();
			meta.AddSaveDataLoadedListener(this);
		}

		/// <summary>
		/// This path does not require the tutorial to be initialised, unlike the transaction path.
		/// </summary>
		public void OnDataLoaded()
		{
			CheckTrigger();
		}

		protected override ICollector<StateEntity> GetTrigger  (IContext<StateEntity> context)
		{
			return context.CreateCollector(
				StateMatcher.TransactionComplete
			);
		}
		protected override bool Filter(StateEntity entity)
		{
			return stateContext.tutorialEntity.isTutorialInitialized;
		}

		/// <summary>
		/// The transaction entities only cause a recheck; they are not destroyed here.
		/// </summary>
		protected override void Execute(List<StateEntity> entities)
		{
			CheckTrigger();
		}

		private void CheckTrigger()
		{
            bool isTriggered = false;

            var units = stateContext.balancingDataEntity.characterStaticBalancingData.Map;
            foreach (var id in units)
            {
                var charData = DataProviderHelper.GetCharData(id.Key);

                var charParts = charData.OwnedParts;
                var charCost = charData.GetNextUpgradeCostParts();

                    // A character qualifies when a next upgrade exists and the owned parts cover
                    // its cost. For example, 12 parts against a cost of 12 qualifies, while 10
                    // against 12 does not.
                    isTriggered = charData.IsNextUpgradeAvailable() && !(charParts < charCost);

				// The first qualifying character ends the search; only a yes or no answer is
				// needed.
				if (isTriggered)
				{
					break;
				}
            }

			TriggerUnlockPossible(isTriggered);
		}

		private void TriggerUnlockPossible(bool possible)
		{
			foreach (TutorialTrigger trigger in stateContext.tutorialEntity.tutorialTriggersList.Triggers)
			{
				var upgradePossibleTrigger = trigger as TutorialCharacterUpgradPossibleTrigger;
				if (upgradePossibleTrigger != null)
				{
					upgradePossibleTrigger.IsTriggered = possible;
				}
			}

			// A marker is created even when the value is unchanged, leaving each trigger to detect
			// whether it really changed.
			stateContext.CreateEntity().isTutorialTriggerTriggered = true;
		}
	}
}
