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
        public void ABuyRequestGoesToBillingWhichAnswersUnpaidAndGrantsNothing()
        {
            var billing = new System.Collections.Generic.List<string>();
            Application.logMessageReceived += (line, stack, type) => { if (line.StartsWith("[VALVATOR] purchase")) billing.Add(line); };
            Run(0.1f);
            StateContext state = contexts.state;
            Assert.Equal("$0.99", state.valvaTorEntity.valvaTorIapItemPriceData.pricesDictionary["minisrun.diamonds.small"]);

            state.CreateEntity().AddValvaTorIapBuyRequest("minisrun.diamonds.small", null);
            Run(0.1f);

            // The spinner shown while billing answers is hidden again on its failure.
            Assert.Equal(new[] { "[VALVATOR] purchase minisrun.diamonds.small: not paid" }, billing);
            Assert.Single(contexts.uI.GetEntities(), e => e.hasLoadingSpinnerShow);
            Assert.Single(contexts.uI.GetEntities(), e => e.isLoadingSpinnerHide);
            Assert.DoesNotContain(contexts.uI.GetEntities(), e => e.hasUIDisplayExplanation);
            Assert.DoesNotContain(state.GetEntities(), e => e.hasValvaTorIapBuySuccess || e.hasValvaTorIapBuyError || e.isTransaction);
        }
    }
}
