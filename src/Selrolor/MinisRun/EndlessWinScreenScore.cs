/*
 * Counts the end-of-run score up on the result screen. Init starts a coroutine on the given screen
 * that waits 0.3 s of unscaled time, then animates the counter to the world's score (0 if it has
 * none) with the curve and duration from the result screen settings. When the counter finishes, it
 * shows the high score.
 */
using System;
using System.Collections;
using UnityEngine;

namespace Selrolor.MinisRun
{
    [Serializable]
    public class EndlessWinScreenScore
    {
        [SerializeField] ResultCounter scoreCounter = default;
        [SerializeField] WinScreenHighScore highScore = default;

        public void Init(BaseDialog screen)
        {
            screen.StartCoroutine(UpdateScoreCounter(0.3f));
        }

        IEnumerator UpdateScoreCounter(float delay = 0)
        {
            GameEntity world = Contexts.sharedInstance.game.worldEntity;
            SettingsResultScreenSO settingsResultScreenSo = SettingsService.GetSetting<SettingsResultScreenSO>();
            
            yield return new WaitForSecondsRealtime(delay);
            
            AnimationCurve animCurve = settingsResultScreenSo.CounterAnimCurve;
            float animDuration = settingsResultScreenSo.CounterAnimTime;
            int totalScore = world.hasScore ? world.score.Value : 0;
            scoreCounter.Show(totalScore, animCurve, animDuration, OnScoreCounterFinished);
        }

        void OnScoreCounterFinished()
        {
            highScore.ShowHighScore();
        }
    }
}
