using System.Collections;
using System.Collections.Generic;
using Selrolor.MinisRun;
using UnityEngine;
using Xunit;

namespace MinisRun.Tests
{
    public class EngineTests
    {
        public EngineTests()
        {
            PlayerLoop.Reset();
        }

        static void Run(float seconds)
        {
            for (float t = 0; t < seconds; t += PlayerLoop.FrameTime)
                PlayerLoop.Tick();
        }

        [Fact]
        public void CoroutinerRunsItsActionOnGameTimeAndRemovesItself()
        {
            bool done = false;
            IEnumerator Action()
            {
                yield return new WaitForSeconds(0.5f);
                done = true;
            }

            Coroutiner.StartAsyncOperation(Action);
            Run(0.4f);
            Assert.False(done);
            Assert.NotNull(GameObject.Find("Coroutiner"));

            Run(0.2f);
            Assert.True(done);
            Assert.Null(GameObject.Find("Coroutiner"));
        }

        [Fact]
        public void JsonHelperRoundTripsAListThroughJsonUtility()
        {
            string json = JsonHelper.ToJson(new List<int> { 3, 1, 2 });

            Assert.Equal("{\"items\":[3,1,2]}", json);
            Assert.Equal(new List<int> { 3, 1, 2 }, JsonHelper.FromJson<int>(JsonHelper.UnWrapArray(json)));
        }
    }
}
