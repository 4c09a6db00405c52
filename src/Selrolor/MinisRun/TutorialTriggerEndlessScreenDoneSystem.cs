/*
 * Sets the endless-screen-done tutorial triggers from UI events. An endless-screen-done entity
 * sets them to true and a scene-change entity sets them to false, then a marker asks the tutorial
 * triggers to re-evaluate.
 */
using System.Collections.Generic;
using Entitas;

namespace Selrolor.MinisRun
{
	public class TutorialTriggerEndlessScreenDoneSystem : ReactiveSystem<UIEntity>
	{
		private readonly StateContext stateContext;

		public TutorialTriggerEndlessScreenDoneSystem(Contexts contexts) : base(contexts.uI)
		{
			stateContext = contexts.state;
		}

		protected override ICollector<UIEntity> GetTrigger(IContext<UIEntity> context)
		{
			return context.CreateCollector(
				UIMatcher.UIEndlessScreenDone.Added(),
				UIMatcher.ChangeScene.Added()
				);
		}

		/// <summary>
		/// Events that arrive before tutorial initialisation are dropped instead of being handled
		/// later.
		/// </summary>
		protected override bool Filter(UIEntity entity)
		{
			return stateContext.tutorialEntity.isTutorialInitialized;
		}

		protected override void Execute(List<UIEntity> entities)
		{
			foreach (UIEntity e in entities)
			{
				// A scene-change entity without the done flag passes false. Entities are handled
				// one after another, so the last one in the batch decides the final value.
				CheckTriggers(e.isUIEndlessScreenDone);
			}
		}

		private void CheckTriggers(bool isDone)
		{
			foreach (TutorialTrigger trigger in stateContext.tutorialEntity.tutorialTriggersList.Triggers)
			{
				var doneTrigger = trigger as TutorialEndlessScreenDoneTrigger;
				if (doneTrigger != null)
				{
					doneTrigger.IsTriggered = isDone;
				}
			}

			// One marker is created per entity, but TutorialNotifyTriggersChangeSystem notifies
			// the triggers only once per batch.
			stateContext.CreateEntity().isTutorialTriggerTriggered = true;
		}
	}
}
