/*
 * Collects the marker entities that trigger systems create after they change a trigger's state.
 */
using System.Collections.Generic;
using Entitas;

namespace Selrolor.MinisRun
{
	// When one of the tutorial element triggered, all tutorial triggers should check if they are triggered
	public class TutorialNotifyTriggersChangeSystem : ReactiveSystem<StateEntity>
	{
		private readonly StateContext stateContext;

		public TutorialNotifyTriggersChangeSystem(Contexts contexts) : base(contexts.state)
		{
			stateContext = contexts.state;
		}

		protected override ICollector<StateEntity> GetTrigger(IContext<StateEntity> context)
		{
			return context.CreateCollector(
				StateMatcher.TutorialTriggerTriggered
			);
		}

		protected override bool Filter(StateEntity entity)
		{
			// Until the tutorial is initialised, markers are filtered out, so they are neither
			// handled nor destroyed here.
			return stateContext.tutorialEntity.isTutorialInitialized;
		}

		/// <summary>
		/// Every trigger is notified once per batch, however many markers arrived, and each trigger
		/// decides whether it changed.
		/// </summary>
		protected override void Execute(List<StateEntity> entities)
		{
			foreach (TutorialTrigger trigger in stateContext.tutorialEntity.tutorialTriggersList.Triggers)
			{
				trigger.NotifyIfChanged();
			}

			foreach (var e in entities)
			{
				e.isDestroyed = true;
			}
		}
	}
}
