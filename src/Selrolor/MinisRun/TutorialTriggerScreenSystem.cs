using System.Collections.Generic;
using Entitas;

namespace Selrolor.MinisRun
{
	/// <summary>
	/// Sets the screen triggers when the active screen changes: screen opened and closed, and the
	/// time-to-play triggers, which hold on the home screen while their stage is due by the run
	/// count and not passed yet. It also runs when the scene starts, once its screen is set and the
	/// saved data is loaded.
	/// </summary>
	public class TutorialTriggerScreenSystem : ReactiveSystem<StateEntity>, IInitializeSystem
	{
		private readonly StateContext stateContext;

		public TutorialTriggerScreenSystem(Contexts contexts) : base(contexts.state)
		{
			stateContext = contexts.state;
		}

		public void Initialize()
		{
			// The level-editor scene shows no screen.
			if (stateContext.hasActiveScreen)
			{
				CheckTriggers();
			}
		}

		protected override ICollector<StateEntity> GetTrigger(IContext<StateEntity> context)
		{
			return context.CreateCollector(
				StateMatcher.ActiveScreen
			);
		}

		protected override bool Filter(StateEntity entity)
		{
			return stateContext.tutorialEntity.isTutorialInitialized;
		}

		protected override void Execute(List<StateEntity> entities)
		{
			CheckTriggers();
		}

		private void CheckTriggers()
		{
			ScreenId activeScreen = stateContext.activeScreen.ScreenId;
			ScreenId previousScreen = stateContext.hasPreviousScreen ? stateContext.previousScreen.ScreenId : ScreenId.Undefined;

			foreach (TutorialTrigger trigger in stateContext.tutorialEntity.tutorialTriggersList.Triggers)
			{
				var openedTrigger = trigger as TutorialScreenOpenedTrigger;
				if (openedTrigger != null)
				{
					openedTrigger.IsTriggered = openedTrigger.ScreenId == activeScreen;
				}

				var closedTrigger = trigger as TutorialScreenClosedTrigger;
				if (closedTrigger != null)
				{
					closedTrigger.IsTriggered = closedTrigger.ScreenId == previousScreen && closedTrigger.ScreenId != activeScreen;
				}

				var timeToPlayTrigger = trigger as TutorialTimeToPlayTrigger;
				if (timeToPlayTrigger != null)
				{
					timeToPlayTrigger.IsTriggered = activeScreen == ScreenId.HomeScreen
					                                && TutorialHelpers.IsTutorialLevelTimeToPlay(timeToPlayTrigger.TutorialLevel)
					                                && !TutorialHelpers.IsTutorialLevelPassed(timeToPlayTrigger.TutorialLevel);
				}
			}

			stateContext.CreateEntity().isTutorialTriggerTriggered = true;
		}
	}
}
