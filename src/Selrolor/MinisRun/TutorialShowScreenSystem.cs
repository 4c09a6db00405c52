/*
 * Opens a UI dialog, either at once or after a delay, when a show-screen action entity appears,
 * then refreshes the current screen.
 */
using System.Collections.Generic;
using DG.Tweening;
using Entitas;

namespace Selrolor.MinisRun
{
	public class TutorialShowScreenSystem : ReactiveSystem<StateEntity>
	{
		private readonly UIContext uiContext;

		public TutorialShowScreenSystem(Contexts contexts) : base(contexts.state)
		{
			uiContext = contexts.uI;
		}

		protected override ICollector<StateEntity> GetTrigger(IContext<StateEntity> context)
		{
			return context.CreateCollector(
				StateMatcher.ShowScreenAction.Added());
		}

		protected override bool Filter(StateEntity entity)
		{
			return true;
		}

		protected override void Execute(List<StateEntity> entities)
		{
			foreach (StateEntity e in entities)
			{
				// The id is copied before the entity is destroyed so that the delayed closure can
				// still use it.
				ScreenId screenId = e.showScreenAction.screenId;
				if (e.showScreenAction.delay > 0)
				{
					DOVirtual.DelayedCall(
						e.showScreenAction.delay,
						() => { ShowScreen(screenId); });
				}
				else
				{
					ShowScreen(e.showScreenAction.screenId);
				}

				e.isDestroyed = true;
			}
		}

		private void ShowScreen(ScreenId screenId)
		{
			// trackOnStack places the dialog on the screen stack, which is what lets a later
			// go-back return from it.
			uiContext.OpenDialog(screenId, trackOnStack: true);
			uiContext.RefreshScreen();
		}
	}
}
