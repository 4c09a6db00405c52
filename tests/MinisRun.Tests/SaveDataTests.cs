using System;
using System.IO;
using Entitas;
using Selrolor.MinisRun;
using UnityEngine;
using Xunit;

namespace MinisRun.Tests
{
    public class SaveDataTests : ISaveDataLoadedListener
    {
        int loads;

        public SaveDataTests()
        {
            Environment.SetEnvironmentVariable("MINISRUN_DATA", Path.Combine(Path.GetTempPath(), "minisrun-" + Guid.NewGuid().ToString("N")));
        }

        // A scene controller with the saved-data part of StateSystems, in its order: the settings
        // created from the economy balancing, the music toggle, then saving and loading.
        class SaveDataController : GameController
        {
            protected override Systems createSystems(Contexts contexts)
            {
                return new Feature("Systems")
                    .Add(new BalancingDataEconomySystem(contexts))
                    .Add(new InitSavedDataSystem(contexts))
                    .Add(new ToggleMusicSystem(contexts))
                    .Add(new SaveDataToPlayerPrefsSystem(contexts))
                    .Add(new LoadDataFromPlayerPrefsSystem(contexts));
            }
        }

        void ISaveDataLoadedListener.OnDataLoaded()
        {
            loads++;
        }

        void StartGame()
        {
            PlayerLoop.Reset();
            Contexts.sharedInstance = new Contexts();
            Contexts.sharedInstance.uI.CreateEntity().isUI = true;
            Contexts.sharedInstance.uI.CreateEntity().AddSaveDataLoadedListener(this);
            new GameObject("GameController", typeof(SaveDataController));
            PlayerLoop.Tick();
        }

        static bool Music
        {
            get { return Contexts.sharedInstance.state.GetEntitiesWithName("Music").SingleEntity().boolean.Value; }
        }

        [Fact]
        public void MusicSwitchedOffIsSavedAndLoadedBackAfterARestart()
        {
            StartGame();
            Assert.True(Music);
            Assert.Equal(1, loads);

            Contexts.sharedInstance.input.CreateEntity().isMusicToggled = true;
            PlayerLoop.Tick();
            Assert.False(Music);

            StartGame();
            Assert.Equal(2, loads);
            Assert.False(Music);
        }
    }
}
