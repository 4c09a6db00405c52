using System.Reflection;
using Selrolor.MinisRun;
using UnityEngine;
using Xunit;

namespace MinisRun.Tests
{
    public class TweenTests
    {
        public TweenTests()
        {
            PlayerLoop.Reset();
        }

        static void Set(object target, string field, object value) =>
            target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);

        [Fact]
        public void TutorialHandAppearsAfterThreeSecondsOfRealTimeUnlessATapKillsTheSequence()
        {
            var hand = new GameObject("Hand");
            hand.AddComponent<RectTransform>();
            var hints = new GameObject("Hints").AddComponent<CRHints>();
            Set(hints, "tutorialHand", hand);
            hints.Setup(true, true);
            Time.timeScale = 0f;

            hints.ActivateHandIfInTutorial();
            Game.RunFor(2.9f);
            Assert.False(hand.activeSelf);
            Game.RunFor(0.2f);
            Assert.True(hand.activeSelf);

            hints.DeactivateHand();
            hints.ActivateHandIfInTutorial();
            Game.RunFor(1f);
            hints.DeactivateHand();
            Game.RunFor(3f);
            Assert.False(hand.activeSelf);
        }

        [Fact]
        public void MagnetoAbilityTurnsTheHeadlightOnAndStopsTheFireworksOnDelayedCalls()
        {
            var magneto = new GameObject("Magneto").AddComponent<MagnetoBehaviour>();
            var headlight = new GameObject("Headlight");
            var fireworks = new GameObject("Fireworks").AddComponent<ParticleSystem>();
            Set(magneto, "Headlight", headlight);
            Set(magneto, "HeadlightDelay", 0.5f);
            Set(magneto, "Fireworks", fireworks);
            Set(magneto, "FireworksDuration", 1f);
            PlayerLoop.Tick();
            Time.timeScale = 0f;

            CharacterAnimatorAbilityStateEvents.OnAbilityStarted();
            Game.RunFor(0.45f);
            Assert.False(headlight.activeSelf);
            Assert.False(fireworks.isStopped);
            Game.RunFor(0.1f);
            Assert.True(headlight.activeSelf);
            Assert.False(fireworks.isStopped);
            Game.RunFor(0.5f);
            Assert.True(fireworks.isStopped);
        }

        [Fact]
        public void CounterEffectCountsOnRealTimeWhileTheGameIsPausedAndRaisesOnComplete()
        {
            Time.timeScale = 0f;
            var counter = new GameObject("Counter").AddComponent<CounterEffect>();
            bool complete = false;
            counter.OnComplete.AddListener(() => complete = true);
            PlayerLoop.Tick();

            counter.TargetCount = 3;
            Game.RunFor(2.9f);
            Assert.Equal(2, counter.CurrentCount);
            Assert.False(complete);

            Game.RunFor(0.2f);
            Assert.Equal(3, counter.CurrentCount);
            Assert.True(complete);
        }
    }
}
