using Selrolor.MinisRun;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

namespace MinisRun.Tests
{
    public class UnityStandInTests
    {
        public UnityStandInTests()
        {
            PlayerLoop.Reset();
        }

        static void Run(float seconds)
        {
            for (float t = 0; t < seconds; t += PlayerLoop.FrameTime)
                PlayerLoop.Tick();
        }

        [Fact]
        public void HoldableButtonHoldsEachFrameWhilePressedAndClicksOnlyWhenItsCanvasGroupAllows()
        {
            var canvas = new GameObject("Canvas", typeof(RectTransform), typeof(CanvasGroup));
            var button = new GameObject("Hold").AddComponent<HoldableButton>();
            button.transform.SetParent(canvas.transform, false);
            int holds = 0, clicks = 0;
            button.onHold.AddListener(() => holds++);
            button.onClick.AddListener(() => clicks++);
            var tap = new PointerEventData(EventSystem.current);

            button.OnPointerDown(tap);
            Run(0.05f);
            button.OnPointerUp(tap);
            button.OnPointerClick(tap);
            Run(0.05f);
            canvas.GetComponent<CanvasGroup>().interactable = false;
            button.OnPointerClick(tap);

            Assert.Equal(3, holds);
            Assert.Equal(1, clicks);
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
            Run(2.9f);
            Assert.Equal(2, counter.CurrentCount);
            Assert.False(complete);

            Run(0.2f);
            Assert.Equal(3, counter.CurrentCount);
            Assert.True(complete);
        }
    }
}
