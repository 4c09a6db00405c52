/*
 * Records a passed tutorial level in saved progress. It reads the JSON stored on the
 * "TutorialProgress" state entity, adds the level, writes the JSON back and flags the entity for
 * saving.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;

namespace Selrolor.MinisRun
{
    public class TutorialPassLevelSystem : ReactiveSystem<StateEntity>
    {
        private readonly StateContext stateContext;

        public TutorialPassLevelSystem(Contexts contexts) : base(contexts.state)
        {
            stateContext = contexts.state;
        }

        protected override ICollector<StateEntity> GetTrigger(IContext<StateEntity> context)
        {
            return context.CreateCollector(
                StateMatcher.PassLevelAction.Added());
        }

        protected override bool Filter(StateEntity entity)
        {
            return true;
        }

        protected override void Execute(List<StateEntity> entities)
        {
            //load from data
            foreach (var e in entities)
            {
                // The save data is re-read for each entity, so several pass actions in one batch
                // build on each other instead of overwriting.
                var saveData = stateContext.GetEntitiesWithName("TutorialProgress")
                    .SingleEntity();
                var pendingData = saveData.stringData.Value;

                // If parsing gives null, it starts from an empty progress object so the level can
                // still be recorded.
                var tutorialProgressData =
                    JsonUtility.FromJson<TutorialProgressData>(pendingData) ?? new TutorialProgressData();

                tutorialProgressData.AddPassedTutorialLevel(e.passLevelAction.TutorialLevel);

                var updatedData = JsonUtility.ToJson(tutorialProgressData);

                saveData.ReplaceStringData(updatedData);
                // Setting the flag hands the actual persistence to whichever system handles
                // isToSave.
                saveData.isToSave = true;
                
                e.isDestroyed = true;
            }
        }
    }
}
