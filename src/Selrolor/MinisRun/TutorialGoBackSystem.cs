/*
 * Requests a back navigation for a tutorial step by creating an input entity flagged as a go-back,
 * which the input handling then processes. The request is made only if the current screen matches
 * the expected one, and it can be delayed.
 */
using System.Collections.Generic;
using DG.Tweening;
using Entitas;

namespace Selrolor.MinisRun
{
	public class TutorialGoBackSystem : ReactiveSystem<StateEntity>
	{
		private readonly UIContext uiContext;

		public TutorialGoBackSystem(Contexts contexts) : base(contexts.state)
		{
			uiContext = contexts.uI;
		}

		protected override ICollector<StateEntity> GetTrigger(IContext<StateEntity> context)
		{
			return context.CreateCollector(
				StateMatcher.GoBackAction.Added());
		}

		protected override bool Filter(StateEntity entity)
		{
			return true;
		}

		protected override void Execute(List<StateEntity> entities)
		{
			foreach (StateEntity e in entities)
			{
				if (e.goBackAction.ExpectedScreenId == 0 || // For general go back function, just set the screen id as 0
				    IsCurrentScreenExpected(e.goBackAction.ExpectedScreenId))
				{
					// The screen check happens now, not when the delayed call fires, so the screen
					// may have changed by then.
					if (e.goBackAction.Delay > 0)
					{
						DOVirtual.DelayedCall(e.goBackAction.Delay, GoBack);
					}
					else
					{
						GoBack();
					}
				}

				e.isDestroyed = true;
			}
		}
		
		/// <summary>
		/// Each call creates a new input entity, so two go-back actions in one batch produce two
		/// back requests.
		/// </summary>
		private void GoBack()
		{
			InputEntity entity = Contexts.sharedInstance.input.CreateEntity();
			entity.isInput = true;
			entity.isGoBack = true;
		}
		
		/// <summary>
		/// This is false when no current screen is found, which suppresses the go-back for a
		/// specific expected id.
		/// </summary>
		private bool IsCurrentScreenExpected(ScreenId id)
		{
			BaseDialog currentScreen = uiContext.FindCurrentScreen();
			return currentScreen != null && currentScreen.Id == id;
		}
	}
}
