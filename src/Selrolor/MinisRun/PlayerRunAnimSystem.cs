/*
 * Every few seconds, it switches the player's "RunAnim" animator float to 1 for a set time, then
 * back to 0. The first switch comes after a random delay. The timer advances only while the player
 * is alive, has a view, is not in a special run and is neither jumping nor sliding.
 */
using Entitas;
using System;
using UnityEngine;

namespace Selrolor.MinisRun
{
    public class PlayerRunAnimSystem : IExecuteSystem
    {
        private GameContext gameContext;

        /// <summary>
        /// Seconds since the last reset. The animation is on between RunWithWaveAnimInterval and
        /// that interval plus RunWithWaveDuration.
        /// </summary>
        private float timer;

        private SettingsVisualFeedbackSO visualSettings;

        public PlayerRunAnimSystem(Contexts contexts)
        {
            gameContext = contexts.game;
            visualSettings = SettingsService.GetSetting<SettingsVisualFeedbackSO>();

            Int32 randomSeed = Mathf.RoundToInt(Time.realtimeSinceStartup);
            var randomGenerator = new System.Random(randomSeed);
            // The random start lies in [0, interval), so the first wave comes early by a random
            // amount. The seed is startup time rounded to whole seconds.
            timer = (float)randomGenerator.NextDouble() * visualSettings.RunWithWaveAnimInterval;
        }

        public void Execute()
        {
            GameEntity playerEntity = gameContext.playerEntity;
            if (!playerEntity.isDead && playerEntity.hasView && !playerEntity.isSpecialRun && !playerEntity.isGoingToWaveAfterJumpOverDeadBody)
            {
                Animator animator = playerEntity.viewLinkAnimator.Component;
                if (animator.GetBool("Jump") == false && animator.GetBool("Slide") == false)
                {
                    timer += Time.smoothDeltaTime;
                    // Example: interval 5 and duration 2. The float becomes 1 once the timer
                    // reaches 5, then returns to 0 at 7, when the timer is reset.
                    if (timer >= visualSettings.RunWithWaveAnimInterval + visualSettings.RunWithWaveDuration)
                    {
                        animator.SetFloat("RunAnim", 0);
                        timer = 0;
                    }
                    else if (timer >= visualSettings.RunWithWaveAnimInterval && !Mathf.Approximately(animator.GetFloat("RunAnim"), 1f))
                    {
                        animator.SetFloat("RunAnim", 1);
                    }
                }
                else
                {
                    // While jumping or sliding, the float is forced to 0 and the timer is frozen,
                    // so the cycle resumes where it stopped.
                    animator.SetFloat("RunAnim", 0);
                }
            }
        }
    }
}
