/*
 * Closes a UI dialog when a close-screen action entity appears, either at once or after a delay
 * run by DOTween; the action entity is destroyed in the same pass either way.
 */
using System.Collections.Generic;
using DG.Tweening;
using Entitas;

namespace Selrolor.MinisRun
{
	public class TutorialCloseScreenSystem : ReactiveSystem<StateEntity>
	{
		private readonly UIContext uiContext;

		public TutorialCloseScreenSystem(Contexts contexts) : base(contexts.state)
		{
			uiContext = contexts.uI;
		}

		protected override ICollector<StateEntity> GetTrigger(IContext<StateEntity> context)
		{
			return context.CreateCollector(
				StateMatcher.CloseScreenAction.Added());
		}

		protected override bool Filter(StateEntity entity)
		{
			return true;
		}

		protected override void Execute(List<StateEntity> entities)
		{
			foreach (StateEntity e in entities)
			{
				// A delay of zero or less takes the immediate path; for example 1.5 closes the
				// screen one and a half seconds later.
				if (e.closeScreenAction.delay > 0)
				{
					// The screen id is read now, since the entity is flagged destroyed before
					// the call fires.
					ScreenId screenId = e.closeScreenAction.screenId;
					DOVirtual.DelayedCall(
						e.closeScreenAction.delay,
						() => { CloseScreen(screenId); });
				}
				else
				{
					CloseScreen(e.closeScreenAction.screenId);
				}

				e.isDestroyed = true;
			}
		}

		/// <summary>
		/// Closing goes through the UI context, so any dialog bookkeeping stays in one place.
		/// </summary>
		private void CloseScreen(ScreenId screenId)
		{
			uiContext.CloseDialog(screenId);
		}
	}
}
