using System.Collections.Generic;
using Entitas;
using Selrolor.MinisRun;
using UnityEngine;
using Xunit;

namespace MinisRun.Tests
{
    public class ContextsTests
    {
        public ContextsTests()
        {
            PlayerLoop.Reset();
            Contexts.sharedInstance = new Contexts();
        }

        // A scene root with the game's event systems and a state system of its own.
        class EventsController : GameController
        {
            protected override Systems createSystems(Contexts contexts)
            {
                return new Feature("Systems")
                    .Add(new ChangeTimeScaleSystem(contexts))
                    .Add(new GameEventSystems(contexts))
                    .Add(new UIEventSystems(contexts))
                    .Add(new StateDestroySystem(contexts));
            }
        }

        class Receiver : IAbilityActivatedListener, IBigFootStompListener, IO7SdkPushNotificationStatusListener
        {
            public readonly List<string> heard = new List<string>();

            public void OnAbilityActivated(GameEntity entity, AbilityType abilityType) { heard.Add("ability " + abilityType); }
            public void OnBigFootStomp(GameEntity entity) { heard.Add("stomp"); }
            public void OnValvaTorPushNotificationStatus(UIEntity entity, bool status) { heard.Add("push " + status); }
        }

        [Fact]
        public void GameStateAndUIEntitiesReachTheGamesEventAndStateSystems()
        {
            var contexts = Contexts.sharedInstance;
            contexts.state.isBalancingData = true;
            contexts.uI.isUI = true;
            new GameObject("Controller").AddComponent<EventsController>();
            PlayerLoop.Tick();

            var receiver = new Receiver();
            var listener = contexts.game.CreateEntity();
            listener.AddAbilityActivatedListener(receiver);
            listener.AddBigFootStompListener(receiver);
            contexts.uI.CreateEntity().AddValvaTorPushNotificationStatusListener(receiver);

            var hero = contexts.game.CreateEntity();
            hero.AddAbilityActivated(AbilityType.PoliceCarTom);
            hero.isBigFootStomp = true;
            var push = contexts.uI.CreateEntity();
            push.AddValvaTorPushNotificationStatus(true);
            var request = contexts.state.CreateEntity();
            request.AddChangeTimeScale(0.5f);
            PlayerLoop.Tick();

            Assert.Equal(new[] { "ability PoliceCarTom", "stomp", "push True" }, receiver.heard);
            Assert.Equal(0.5f, Time.timeScale);
            Assert.False(request.isEnabled);

            // A replaced value is heard again; nothing changed, nothing heard.
            push.ReplaceValvaTorPushNotificationStatus(false);
            PlayerLoop.Tick();
            PlayerLoop.Tick();
            Assert.Equal(new[] { "ability PoliceCarTom", "stomp", "push True", "push False" }, receiver.heard);
        }
    }
}
