/*
 * Handles each skip request by disabling every registered tutorial trigger whose step equals the
 * skipped step, then marking the request entity destroyed.
 */
using System.Collections.Generic;
using Entitas;

namespace Selrolor.MinisRun
{
	public class TutorialSkipStepSystem : ReactiveSystem<StateEntity>
	{
		private readonly StateContext stateContext;

		public TutorialSkipStepSystem(Contexts context) : base(context.state)
		{
			stateContext = context.state;
		}

		protected override ICollector<StateEntity> GetTrigger(IContext<StateEntity> context) => 
			context.CreateCollector(StateMatcher.TutorialSkipStep.Added());
		
		protected override bool Filter(StateEntity entity) => true;

		protected override void Execute(List<StateEntity> entities)
		{
			foreach (var entity in entities)
			{
				// Every matching trigger is disabled, not just the first one, so no trigger for
				// the skipped step stays enabled.
				foreach (var trigger in stateContext.tutorialEntity.tutorialTriggersList.Triggers)
				{
					if (trigger.Step == entity.tutorialSkipStep.Step)
					{
						trigger.IsEnabled = false;
					}
				}

				// The request is marked destroyed only after all triggers have been checked.
				entity.isDestroyed = true;
			}
		}
	}
}
