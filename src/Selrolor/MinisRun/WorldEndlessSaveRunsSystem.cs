/*
 * When an input entity gains the PlayerLost flag, reads the saved endless run count from the state
 * entity named EndlessRunCount and adds one. The new value is recorded in a saved-data entity
 * named EndlessRunCountSend and in a NewEndlessRunDone entity. It also increments
 * TTCR_Util.DailyRaceCount.
 */
using System.Collections.Generic;
using Entitas;
using Selrolor.MinisRun;
using OneSceneGame.ViewV2;
using OneSceneGame.iOS;

namespace Selrolor.MinisRun {
    public class WorldEndlessSaveRunsSystem : ReactiveSystem<InputEntity>
	{
        readonly StateContext stateContext;

        public WorldEndlessSaveRunsSystem(Contexts contexts) : base(contexts.input) 
		{
            stateContext = contexts.state;
		}

        protected override ICollector<InputEntity> GetTrigger(IContext<InputEntity> context)
		{
			return context.CreateCollector(InputMatcher.PlayerLost);
		}

		protected override bool Filter(InputEntity entity)
		{
			return entity.isPlayerLost;
		}

		protected override void Execute(List<InputEntity> entities)
		{
            // Runs once per batch, so several PlayerLost entities collected together still count
            // as one run.
            StateEntity entityState = stateContext
                .GetEntitiesWithName("EndlessRunCount")
                .SingleEntity();
            int actualCount = entityState.integer.Amount + 1;

			TTCR_Util.DailyRaceCount++;

            StateEntity entity = stateContext.CreateEntity();
            entity.isSavedData = true;
            entity.AddName("EndlessRunCountSend");
            entity.AddInteger(actualCount);

			stateContext.CreateEntity().AddNewEndlessRunDone(actualCount);
        }
    }
}
