using System;
using System.IO;
using System.Linq;
using Entitas;
using Selrolor.MinisRun;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace MinisRun.Tests
{
    public class DailyMissionTests
    {
        public DailyMissionTests()
        {
            Game.FreshData();
        }

        static void Run(float seconds)
        {
            for (float t = 0; t < seconds; t += PlayerLoop.FrameTime)
                PlayerLoop.Tick();
        }

        static StateEntity Named(string name) => Contexts.sharedInstance.state.GetEntitiesWithName(name).SingleEntity();

        [Fact]
        public void ClaimingACompletedCurrencyMissionGrantsItsSoftCurrencyAndSavesItClaimed()
        {
            // The home scene's systems make today's missions from the balancing data on the first load.
            GameStart.Run();
            SceneManager.LoadScene("homeScreen");
            Run(0.5f);
            DailyMissionData mission = Named(DailyMissionsSaveDataSystem.dailyMissionKey).dailyMissionsCollection.Collection.DailyMissions
                .First(m => m.MissionData.ITEMTYPE == ItemType.Currency && m.MissionData.Itemindex == 0);
            DailyMissionGroup group = mission.MissionData.DAILYMISSIONGROUP;
            int coins = Named("Coins").integer.Amount;

            // What a run sends when it ends with the mission's goal reached.
            StateEntity progress = Contexts.sharedInstance.state.CreateEntity();
            progress.isSavedData = true;
            progress.AddName(DailyMissionsSaveDataSystem.dailyMissionSendKey);
            progress.AddDailyMissionProgressUpdate(group, mission.MissionData.Dailymissiongoal);
            Run(0.1f);
            new GameObject("Reward").AddComponent<DailyMissionCurrencyRewardLogic>().GetReward(mission);
            Run(0.1f);

            Assert.Equal(coins + mission.MissionData.Itemamount, Named("Coins").integer.Amount);
            Assert.Equal(coins + mission.MissionData.Itemamount, PlayerPrefs.GetInt("Coins"));
            DailyMissionData saved = JsonUtility.FromJson<DailyMissionData>(PlayerPrefs.GetString(DailyMissionsSaveDataSystem.dailyMissionProgress[(int)group]));
            Assert.True(saved.IsClaimed);
            Assert.Equal(mission.MissionData.Dailymissiongoal, saved.CurrentProgress);
            Assert.Equal(mission.MissionData.Missionid, saved.GetMissionDataId());
        }
    }
}
