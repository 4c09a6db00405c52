/*
 * Persists the "TutorialProgress" string, which starts empty. Each "TutorialProgressSend" entity
 * overwrites it with its string, sets the save flag and is flagged destroyed. No merging is done,
 * so a sender must pass the complete progress string.
 */
using System.Collections.Generic;
using Entitas;

namespace Selrolor.MinisRun
{
    public class TutorialOutgameSaveDataSystem : ReactiveSystem<StateEntity>, IInitializeSystem
    {
        private readonly StateContext stateContext;
        public const string TUTORIAL_SEND = "TutorialProgressSend";
        public const string TUTORIAL_KEY = "TutorialProgress";

        public TutorialOutgameSaveDataSystem(Contexts contexts) : base(contexts.state)
        {
            stateContext = contexts.state;
        }

        public void Initialize()
        {
            stateContext.CreateStringData(TUTORIAL_KEY, string.Empty, true);
        }

        protected override ICollector<StateEntity> GetTrigger(IContext<StateEntity> context)
        {
            return context.CreateCollector(StateMatcher.SavedData);
        }

        protected override bool Filter(StateEntity entity)
        {
            return entity.isSavedData && entity.name.Name == TUTORIAL_SEND;
        }

        protected override void Execute(List<StateEntity> entities)
        {
            foreach (var entity in entities)
            {
                // Looked up inside the loop. The same entry is hit each time, so a batch leaves
                // the last send's string.
                var stringEntity = stateContext.GetEntitiesWithName(TUTORIAL_KEY).SingleEntity();
                stringEntity.ReplaceStringData(entity.stringData.Value);
                stringEntity.isToSave = true;
                entity.isDestroyed = true;
            }
        }
    }
}
