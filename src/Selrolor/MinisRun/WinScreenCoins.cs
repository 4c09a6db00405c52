/*
 * Animates the coin counter on the win screen. Init starts a coroutine on the screen that, unless
 * the level's result settings hide coins, waits and then counts up to the world's coin total using
 * the shared counter curve and duration. When the count finishes and at least one coin was
 * collected, the currency screen opens anchored at the counter.
 */
using System;
using System.Collections;
using UnityEngine;

namespace Selrolor.MinisRun
{
    [Serializable]
    public class WinScreenCoins
    {
        // PRIVATE //
        [SerializeField] private ResultCounter coinsCounter;

        public void Init(BaseDialog screen, bool barDisplayed)
        {
            // The wait is 1 s when the goal bar is displayed and 0.3 s otherwise, which lines the
            // coin count up with the bar's own start.
            screen.StartCoroutine(UpdateCoinsCounter(barDisplayed ? 1f : 0.3f));
        }

        #region CoinsCounter
        private IEnumerator UpdateCoinsCounter(float delay = 0)
        {
            GameEntity world = Contexts.sharedInstance.game.worldEntity;
            
            LevelTutorialSettings levelSettings = world.levelSettings.levelTutorialSettings;
             
            // This check runs before the delay, so a hidden counter disappears immediately.
            if(!levelSettings.ResultSettings.Coins)
            {
                coinsCounter.gameObject.SetActive(false);
                yield break;
            }
            
            SettingsResultScreenSO settingsResultScreenSo = SettingsService.GetSetting<SettingsResultScreenSO>();

            yield return new WaitForSecondsRealtime(delay);

            AnimationCurve animCurve = settingsResultScreenSo.CounterAnimCurve;
            float animDuration = settingsResultScreenSo.CounterAnimTime;
            
            // A world without a coins component counts up to 0.
            int totalCoins = world.hasCoins ? world.coins.Value : 0;

            coinsCounter.Show(totalCoins, animCurve, animDuration, AnimateCurrencyUpdateIfNeeded);
        }

        private void AnimateCurrencyUpdateIfNeeded()
        {
            // Like the counter, a world with no coins component counts as zero coins.
            GameEntity world = Contexts.sharedInstance.game.worldEntity;
            int collectedCoins = world.hasCoins ? world.coins.Value : 0;
            
            // The currency screen opens only for a positive amount, so a count of zero ends with
            // no extra screen.
            if (collectedCoins > 0)
            {
                CurrencyAndExperienceHelper.OpenScreenForResultScreen(collectedCoins, coinsCounter.GetComponent<RectTransform>());
            }
        }
        #endregion
    }
}
