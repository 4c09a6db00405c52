/*
 * Triggers the speedup companion ability. While gameplay runs, the ability timer counts down; when
 * it expires it is refilled, the player gets speed-up, invulnerability and cloud state for the
 * powerup speed-up duration, and the companion flies ahead. The fly-out tween moves the
 * companion's offset from the player over 0.7s. When it completes, a second tween waits out the
 * rest of the speed-up duration, then reattaches the companion with its float animation and eases
 * it back to its usual offset over 1s, and each tween is killed if the player dies.
 */
using DG.Tweening;
using Entitas;
using UnityEngine;

namespace Selrolor.MinisRun
{
    public class CompanionSpeedupAbilitySystem : IExecuteSystem
    {
        private readonly GameContext gameContext;

        public CompanionSpeedupAbilitySystem(Contexts contexts)
        {
            gameContext = contexts.game;
        }

        public void Execute()
        {
            if (CanExecute())
            {
                var companionEntity = gameContext.companionEntity;
                companionEntity.abilityTimer.TimeLeft -= GameTime.UnscaledDeltaTime;
                var playerEntity = gameContext.playerEntity;
                // While the player is in an ability run, the trigger is held: the timer stays at
                // or below zero and fires on the first frame that check clears.
                if (companionEntity.abilityTimer.TimeLeft <= 0 && !playerEntity.isAbilityRun)
                {
                    companionEntity.ReplaceAbilityTimer(companionEntity.abilityChargingTime.ChargingTime);
                    EnableSpeedup();
                    AnimateCompanion();
                }
            }
        }

        private bool CanExecute()
        {
            var companionEntity = gameContext.companionEntity;
            var playerEntity    = gameContext.playerEntity;
            var worldEntity     = gameContext.worldEntity;
            return playerEntity != null           &&
                   playerEntity.hasView           &&
                   companionEntity != null        &&
                   companionEntity.hasView        &&
                   !worldEntity.isPaused          &&
                   !playerEntity.isDead           && 
                   companionEntity.hasAbilitySpeedup      && 
                   companionEntity.hasAbilityTimer        &&
			       playerEntity.hasRaccoonIntro &&
			       playerEntity.raccoonIntro.Step == RaccoonIntroStep.HUDRevealed;
        }

        private void AnimateCompanion()
        {
            GameEntity companionEntity = gameContext.companionEntity;
            GameEntity player = gameContext.playerEntity;
            GameObject companionGO = companionEntity.view.gameObject;
            GameObject playerGO = player.view.gameObject;
            companionEntity.isPlayerAttached = false;

            companionEntity.viewLinkAnimator.Component.SetTrigger("Ability");

            var offsetAnchorToScreen = SettingsService.SettingsSO.AnchorToScreen;
            Vector3 endPosition = new Vector3(offsetAnchorToScreen.x * 0.33f, offsetAnchorToScreen.y, offsetAnchorToScreen.z);
            
            // Tweening the offset from the player, not the absolute position, keeps the companion
            // moving with the player. The end offset is a third of the anchor's x with its y and
            // z, so an anchor of (9,2,0) gives (3,2,0).
            var tweener = DOTween.To(() => companionGO.transform.localPosition - playerGO.transform.localPosition, 
                                     (pos) => companionGO.transform.localPosition = playerGO.transform.localPosition + pos, 
                                     endPosition, 0.7f);
            tweener.OnComplete(FinishAnimation);
            tweener.OnUpdate(() => { ResetTweenOncompleteIfPlayerDied(tweener); });
        }

        private void FinishAnimation()
        {
            // Guarded because this runs from a tween callback, outside the checks in CanExecute.
            if (gameContext != null       && 
                gameContext.companionEntity != null && 
                gameContext.companionEntity.hasView &&
                gameContext.companionEntity.hasViewLinkAnimator &&
                gameContext.companionEntity.hasOffsetPosition &&
                gameContext.playerEntity != null &&
                gameContext.playerEntity.hasView)
            {
                GameEntity companionEntity = gameContext.companionEntity;
                var companionGO = companionEntity.view.gameObject;
                GameEntity player = gameContext.playerEntity;
                var playerGO = player.view.gameObject;

                var tweener = DOTween.To(() => companionGO.transform.localPosition - playerGO.transform.localPosition, 
                                        (pos) => companionGO.transform.localPosition = playerGO.transform.localPosition + pos, 
                                        companionEntity.offsetPosition.Pos, 1.00f)
                                     .SetDelay(SettingsService.GetSetting<SettingsPowerupsSO>().SpeedUpDuration - 0.7f);
                // OnStart fires after the delay, so the Float trigger and the reattach happen when
                // the return begins.
                tweener.OnStart(FinishAbilityAnim);
                tweener.OnUpdate(() => { ResetTweenOncompleteIfPlayerDied(tweener); });
            }
        }

        private void FinishAbilityAnim()
        {
            GameEntity companionEntity = gameContext.companionEntity;
            companionEntity.viewLinkAnimator.Component.SetTrigger("Float");
            companionEntity.isPlayerAttached = true;
        }

        private void EnableSpeedup()
        {
            GameEntity playerEntity = gameContext.playerEntity;
            float duration      = SettingsService.GetSetting<SettingsPowerupsSO>().SpeedUpDuration;
            float invuDuration  = playerEntity.hasInvulnerability ? playerEntity.invulnerability.TimeLeft : 0f;
            // Invulnerability covers at least the speed-up duration without cutting short a longer
            // one that is already running.
            float newInvDuration = Mathf.Max(duration, invuDuration);

            playerEntity.ReplaceSpeedUp(duration, 1);
            playerEntity.ReplaceInvulnerability(newInvDuration);
            playerEntity.ReplaceOnClouds(duration);
        }
        
        void ResetTweenOncompleteIfPlayerDied(Tween tween)
		{
			if (gameContext != null && gameContext.playerEntity != null && gameContext.playerEntity.isDead)
			{
				tween.Kill();
			}
		}
    }
}
