/*
 * Whenever the world's EndlessCurrentStage component is added or replaced, creates a saved-data
 * state entity named StageUnlockedSend holding the new stage id. It reaches the state context
 * through Contexts.sharedInstance instead of the contexts passed to the constructor.
 */
using System.Collections.Generic;
using Entitas;
using Selrolor.MinisRun;
using OneSceneGame.ViewV2;

namespace Selrolor.MinisRun {
    public class WorldEndlessSaveStageUnlockedSystem : ReactiveSystem<GameEntity>
    {
        public WorldEndlessSaveStageUnlockedSystem(Contexts contexts) : base(contexts.game) 
        {

        }

        protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
        {
            return context.CreateCollector(GameMatcher.EndlessCurrentStage);
        }

        protected override bool Filter(GameEntity entity)
        {
            return entity.hasEndlessCurrentStage;
        }

        protected override void Execute(List<GameEntity> entities)
        {
            // Each collected change is saved, including stage 0 from the tutorial and stage -1 set
            // by WorldEndlessTakeNewStageSystem.
            foreach (var item in entities)
                SaveStageUnlocked(item.endlessCurrentStage.StageId);
        }

        private void SaveStageUnlocked(int stageId)
        {
            var entity = Contexts.sharedInstance.state.CreateEntity();
            entity.isSavedData = true;
            entity.AddName("StageUnlockedSend");
            entity.AddInteger(stageId);
        }
    }
}
