/*
 * Keeps tutorial progress saved. It parses the stored TutorialProgress JSON once per batch and
 * applies each enable, disable or skip request to that shared object. For each tracked step it
 * writes a new saved-data entity holding the whole updated JSON. Enabling marks a step Started,
 * while disabling or skipping marks it Finished.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;

namespace Selrolor.MinisRun
{
	public class TutorialSaveProgressSystem : ReactiveSystem<StateEntity>
	{
		private readonly StateContext stateContext;

		public TutorialSaveProgressSystem(Contexts contexts) : base(contexts.state)
		{
			stateContext = contexts.state;
		}

		protected override ICollector<StateEntity> GetTrigger(IContext<StateEntity> context) => 
			context.CreateCollector(
				StateMatcher.TutorialEnableStep.Added(),
				StateMatcher.TutorialDisableStep.Added(),
				StateMatcher.TutorialSkipStep.Added());
		protected override bool Filter(StateEntity entity) => true;
		
		protected override void Execute(List<StateEntity> entities)
		{
			var tutorialProgressEntity = stateContext.GetEntitiesWithName("TutorialProgress").SingleEntity();
			var currentSavedData = tutorialProgressEntity.stringData.Value;
			// If parsing returns null, the system starts from an empty TutorialProgressData.
			// Updates within one batch build up in this single object.
			var dataToUpdate = JsonUtility.FromJson<TutorialProgressData>(currentSavedData) ?? new TutorialProgressData();
			
			foreach (var entity in entities)
			{
				// The checks run in order, so an entity that carries both an enable and a disable
				// request is recorded as Started.
				if (entity.hasTutorialEnableStep)
				{
					StoreProgress(dataToUpdate, entity.tutorialEnableStep.Step, TutorialProgress.Started);
				}
				else if (entity.hasTutorialDisableStep)
				{
					StoreProgress(dataToUpdate, entity.tutorialDisableStep.Step, TutorialProgress.Finished);
				}
				else if (entity.hasTutorialSkipStep)
				{
					StoreProgress(dataToUpdate, entity.tutorialSkipStep.Step, TutorialProgress.Finished);
				}
			}
		}

		private void StoreProgress(TutorialProgressData currentData, TutorialBaseStep step, TutorialProgress progress)
		{
			// Steps that are not tracked produce no update and no saved entity.
			if (step.TrackState == false)
			{
				return;
			}
			
			currentData.ReplaceGroupProgress(step.Id, progress);
			// The full JSON is serialized after each change. Enabling step A and then disabling
			// step B in one batch yields two entities, and the second one contains both entries.
			string dataString = JsonUtility.ToJson(currentData);

			var savedDataEntity = stateContext.CreateEntity();
			savedDataEntity.isSavedData = true;
			savedDataEntity.AddName("TutorialProgressSend");
			savedDataEntity.AddStringData(dataString);
		}
	}
}
