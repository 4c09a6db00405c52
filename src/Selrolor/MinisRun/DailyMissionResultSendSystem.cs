/*
 * Turns the run's daily-mission counters into saved progress updates when the level ends or the
 * player loses. For each mission component that DailyMissionInitSystem put on the world, it
 * creates a state entity named DailyMissionDataSend and flags it as saved data. That entity's
 * progress is the mission's stored CurrentProgress plus what this run added. The input entities
 * that triggered the update are then destroyed.
 */
using Entitas;
using System.Collections.Generic;

namespace Selrolor.MinisRun
{
    public class DailyMissionResultSendSystem : ReactiveSystem<InputEntity>
    {
        private readonly GameContext gameContext;

        public DailyMissionResultSendSystem(Contexts contexts) : base(contexts.input)
        {
            this.gameContext = contexts.game;
        }

        protected override bool Filter(InputEntity entity)
        {
            return entity.isLevelEndAnimationFinished || entity.isPlayerLost;
        }

        protected override ICollector<InputEntity> GetTrigger(IContext<InputEntity> context)
        {
            // Fires only on the frame one of these flags is added, not while it stays set.
            return context.CreateCollector(
                InputMatcher.LevelEndAnimationFinished.Added(),
                InputMatcher.PlayerLost.Added()
            );
        }

        protected override void Execute(List<InputEntity> entities)
        {
            // The first triggering entity alone decides whether the play-missions count rises; the
            // rest are only destroyed.
            UpdateDailyMissionsProgress(gameContext.worldEntity, entities[0].isLevelEndAnimationFinished);

            foreach(InputEntity entity in entities)
            {
                entity.Destroy();
            }
        }

        private void UpdateDailyMissionsProgress(GameEntity world, bool updatePlayedMissions)
        {
            // Expects the DailyMissionData state entity to exist here. Slots in DailyMissions are
            // indexed by casting each group to int, so a group's numeric value must equal its
            // position in the array.
            DailyMissionsCollectionComponent dailyMissionDataCollection = Contexts.sharedInstance.state.GetEntitiesWithName("DailyMissionData").SingleEntity().dailyMissionsCollection;

            if (world.hasDailyMissionCollect)
            {
                // One update per collectible type, e.g. stored progress 7 plus 3 items gathered
                // this run sends 10.
                foreach (KeyValuePair<CollectibleType, System.Collections.Generic.KeyValuePair<DailyMissionGroup, int>> kvp in world.dailyMissionCollect.MissionDict)
                {
                    StateEntity e = Contexts.sharedInstance.state.CreateEntity();
                    e.isSavedData = true;
                    e.AddName("DailyMissionDataSend");
                    int currentValue = dailyMissionDataCollection.Collection.DailyMissions[(int)kvp.Value.Key].CurrentProgress;
                    e.AddDailyMissionProgressUpdate(kvp.Value.Key, currentValue + kvp.Value.Value);
                }
            }

            if (world.hasDailyMissionDestroyObstacle)
            {
                StateEntity e = Contexts.sharedInstance.state.CreateEntity();
                e.isSavedData = true;
                e.AddName("DailyMissionDataSend");
                int currentValue = dailyMissionDataCollection.Collection.DailyMissions[(int)world.dailyMissionDestroyObstacle.Group].CurrentProgress;
                e.AddDailyMissionProgressUpdate(world.dailyMissionDestroyObstacle.Group, currentValue + world.dailyMissionDestroyObstacle.Value);
            }

            // Played-missions progress rises by one only when the level end animation finished,
            // not on a loss.
            if (world.hasDailyMissionPlayMissions && updatePlayedMissions)
            {
                StateEntity e = Contexts.sharedInstance.state.CreateEntity();
                e.isSavedData = true;
                e.AddName("DailyMissionDataSend");
                int currentValue = dailyMissionDataCollection.Collection.DailyMissions[(int)world.dailyMissionPlayMissions.Group].CurrentProgress;
                e.AddDailyMissionProgressUpdate(world.dailyMissionPlayMissions.Group, currentValue + 1);
            }

            if (world.hasDailyMissionCollectScore)
            {
                StateEntity e = Contexts.sharedInstance.state.CreateEntity();
                e.isSavedData = true;
                e.AddName("DailyMissionDataSend");
                int currentValue = dailyMissionDataCollection.Collection.DailyMissions[(int)world.dailyMissionCollectScore.Group].CurrentProgress;
                // score holds the world score copied at the last collection, so the whole run
                // score is added.
                e.AddDailyMissionProgressUpdate(world.dailyMissionCollectScore.Group, currentValue + world.dailyMissionCollectScore.score);
            }

            // Play-run progress rises by one on both a finish and a loss.
            if (world.hasDailyMissionPlayRun)
            {
                StateEntity e = Contexts.sharedInstance.state.CreateEntity();
                e.isSavedData = true;
                e.AddName("DailyMissionDataSend");
                int currentValue = dailyMissionDataCollection.Collection.DailyMissions[(int)world.dailyMissionPlayRun.Group].CurrentProgress;
                e.AddDailyMissionProgressUpdate(world.dailyMissionPlayRun.Group, currentValue + 1);
            }
        }
    }
}
