using System;
using System.IO;
using System.Linq;
using Entitas;
using Selrolor.MinisRun;
using UnityEngine;
using Xunit;

namespace MinisRun.Tests
{
    public class PurchaseTests
    {
        readonly Contexts contexts;
        readonly Systems systems;

        public PurchaseTests()
        {
            Environment.SetEnvironmentVariable("MINISRUN_DATA", Path.Combine(Path.GetTempPath(), "minisrun-" + Guid.NewGuid().ToString("N")));
            PlayerLoop.Reset();
            contexts = Contexts.sharedInstance = new Contexts();
            systems = new Feature("Systems")
                .Add(new BalancingDataSystems(contexts))
                .Add(new VALVATORSystem(contexts))
                .Add(new StateDestroySystem(contexts));
            systems.Initialize();
        }

        // What a scene's GameController does each frame, then the rest of the frame.
        void Run(float seconds)
        {
            for (float t = 0; t < seconds; t += PlayerLoop.FrameTime)
            {
                systems.Execute();
                systems.Cleanup();
                PlayerLoop.Tick();
            }
        }

        [Fact]
        public void ABuyRequestEndsUnpaidOnTheStoreNotAvailableExplanationAndGrantsNothing()
        {
            Run(0.1f);
            StateContext state = contexts.state;
            Assert.True(state.valvaTorEntity.valvaTorPurchaseManager.Manager.IsPurchasingAvailable());

            state.CreateEntity().AddValvaTorIapBuyRequest("minisrun.diamonds.small", null);
            Run(0.1f);

            Assert.Equal(new[] { ExplanationType.IapNotAvailable },
                contexts.uI.GetEntities().Where(e => e.hasUIDisplayExplanation).Select(e => e.uIDisplayExplanation.ExplanationType));
            Assert.Empty(state.GetEntities().Where(e => e.hasValvaTorIapBuyRequest || e.hasValvaTorIapBuySuccess || e.isTransaction));
        }
    }
}
