/*
 * Checks that after an endless run won with 3 coins, the results screen's coin counter keeps
 * counting up while Time.timeScale is 0, so its tween has to run on real time.
 */
using Selrolor.MinisRun;
using TMPro;
using UnityEngine;
using Xunit;

namespace MinisRun.Tests
{
    public class TweenTests
    {
        public TweenTests()
        {
            Game.FreshData();
        }

        [Fact]
        public void TheResultsCoinBarCountsUpToTheCoinsWonOnRealTimeWhileTheGameIsPaused()
        {
            Game.StartAtHome().OnEndlessButton();
            Game.RunFor(1f);
            // Three coins won take the expected text from 500 to 503.
            Contexts.sharedInstance.game.worldEntity.ReplaceCoins(3);
            SROptions.Current.FinishEndless();
            var coins = Game.RunUntilShown<CurrencyAndExperienceScreen>(3f).transform.Find("_coinsCounter/text").GetComponent<TextMeshProUGUI>();
            Assert.Equal(0f, Time.timeScale);
            Assert.Equal("500", coins.text);

            // After 1.5 seconds only one coin has been counted; by 3.5 seconds all three have.
            Game.RunFor(1.5f);
            Assert.Equal("501", coins.text);
            Game.RunFor(2f);
            Assert.Equal("503", coins.text);
        }
    }
}
