/*
 * Prepares the world entity to track daily missions for this run. Nothing happens until the
 * daily-missions tutorial level is unlocked and the daily-missions screen has been seen. Then each
 * mission in the stored DailyMissionData collection gets a matching component on the world. The
 * counting systems check those components in their Initialize, and DailyMissionResultSendSystem
 * reads them when the run ends.
 */
using Entitas;
using System.Collections.Generic;

namespace Selrolor.MinisRun
{
    public class DailyMissionInitSystem : IInitializeSystem
    {
        private readonly GameContext gameContext;

        public DailyMissionInitSystem(Contexts contexts)
        {
            gameContext = contexts.game;
        }

        public void Initialize()
        {
            bool isDailyMissionTutorialUnlocked = TutorialHelpers.IsTutorialLevelUnlocked(TutorialOutgameLevel.DailyMissions);
            bool hasSeenDailyMissionScreen = DailyMissionsHelper.HasDailyMissionsScreenBeenSeen();

            if (isDailyMissionTutorialUnlocked && hasSeenDailyMissionScreen)
            {
                // Missions exist only once the state context holds a DailyMissionData entity; with
                // none, the world gets no mission components and every counting system stays
                // inactive.
                HashSet<StateEntity> missionDataEntities = Contexts.sharedInstance.state.GetEntitiesWithName("DailyMissionData");
                if (missionDataEntities.Count > 0)
                {
                    DailyMissionsCollectionComponent dailyMissionDataCollection = missionDataEntities.SingleEntity().dailyMissionsCollection;

                    for (int i = 0; i < dailyMissionDataCollection.Collection.DailyMissions.Length; i++)
                    {
                        AddProgressEntitiesForMission(dailyMissionDataCollection.Collection.DailyMissions[i]);
                    }
                }
            }
        }

        /// <summary>
        /// Adds one world component per mission kind, each holding the mission's group so this
        /// run's progress can later be matched to the saved mission.
        /// </summary>
        private void AddProgressEntitiesForMission(DailyMissionData dailyMission)
        {
            GameEntity world = gameContext.worldEntity;
            DailyMissionGroup group = dailyMission.MissionData.DAILYMISSIONGROUP;

            // The collect dictionary is created for any mission, not only collect ones, so
            // DailyMissionCountTokenSystem is active whenever at least one mission was processed.
            if (!world.hasDailyMissionCollect)
            {
                world.AddDailyMissionCollect(new Dictionary<CollectibleType, System.Collections.Generic.KeyValuePair<DailyMissionGroup, int>>(new CollectibleTypeComparer()));
            }

            // Adding a component an Entitas entity already has throws, so each of these four
            // mission types may appear only once per collection.
            switch (dailyMission.MissionData.DAILYMISSIONTYPE)
            {
                case DailyMissionType.Destroy_Obstacles:
                    world.AddDailyMissionDestroyObstacle(group, 0);
                    return;
                case DailyMissionType.Play_Missions:
                    world.AddDailyMissionPlayMissions(group);
                    return;
                case DailyMissionType.Play_Run:
                    world.AddDailyMissionPlayRun(group);
                    return;
                case DailyMissionType.Collect_Score:
                    world.AddDailyMissionCollectScore(group, 0);
                    return;
                // The remaining types are collect missions. Each maps to one collectible type with
                // a count starting at 0, and Dictionary.Add throws if two missions map to the same
                // type.
                default:
                    if (!DailyMissionsHelper.IsMiissionCollectibleType(dailyMission.MissionData.DAILYMISSIONTYPE))
                    {
                        return;
                    }
                    world.dailyMissionCollect.MissionDict.Add(DailyMissionsHelper.GetCollectibleTypeForMission(dailyMission.MissionData.DAILYMISSIONTYPE), new System.Collections.Generic.KeyValuePair<DailyMissionGroup, int>(group, 0));
                    return;
            }
        }
    }
}
