/*
 * Runs the shield companion ability as a charge-then-active cycle. The ability timer counts down
 * while the charging progress is empty; when it expires, progress is set full, a looping cloud
 * sound starts, the companion plays its ability animation and the player gets invulnerability for
 * the shield duration. While active, the companion is re-tweened above the player every frame
 * until the progress time runs out, then the timer is refilled and the companion floats back to
 * its offset. Nothing here runs while the player is dead or the world is paused, so both
 * countdowns freeze then.
 */
using DG.Tweening;
using Entitas;
using UnityEngine;

namespace Selrolor.MinisRun
{
    public class CompanionShieldAbilitySystem : IExecuteSystem
    {
		private const string CLOUD_SOUND_ID = "companion_ability_cloud_loop";
        private readonly StateContext stateContext;
        private readonly GameContext gameContext;
		/// <summary>
		/// Base switch-animation time: each move tween takes half of it (0.15s), and 1.5 times it
		/// (0.45s) is trimmed from the active time.
		/// </summary>
		private float abilitySwitchAnimTime = 0.3f;
        public CompanionShieldAbilitySystem(Contexts contexts)
        {
            stateContext = contexts.state;
            gameContext = contexts.game;
        }

        public void Execute()
        {
            if (CanExecute())
            {
                var companionEntity = gameContext.companionEntity;
                var isBarFull = companionEntity.abilityChargingProgress.PercentCharged >= 1;
                if (!isBarFull)
                {
                    companionEntity.abilityTimer.TimeLeft -= GameTime.UnscaledDeltaTime;
					var playerEntity = gameContext.playerEntity;
					if (companionEntity.abilityTimer.TimeLeft <= 0 && !playerEntity.isAbilityRun)
					{
                        // Active time is the shield duration minus 0.45s, so 5s gives 4.55s, while
                        // EnableInvulnerability is given the full duration.
                        companionEntity.ReplaceAbilityChargingProgress(1f, companionEntity.abilityShield.Duration - 1.5f * abilitySwitchAnimTime);
						StartSound();
						SetupAbility();
						EnableInvulnerability();
					}
				}
                else
				{
					companionEntity.abilityChargingProgress.TimeLeft -= GameTime.UnscaledDeltaTime;
                    if (companionEntity.abilityChargingProgress.TimeLeft <= 0)
					{
						companionEntity.ReplaceAbilityTimer(companionEntity.abilityChargingTime.ChargingTime);
						companionEntity.ReplaceAbilityChargingProgress(0f, 0f);
						StopSound();
						FinishAnimation();
					}
                    // Called on every active frame, including the frame where FinishAnimation
                    // starts, so a fresh short move tween follows the player each frame.
                    UpdatePosition();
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
			       companionEntity.hasAbilityShield         && 
			       companionEntity.hasAbilityChargingTime   && 
			       companionEntity.hasAbilityTimer          &&
			       companionEntity.hasAbilityChargingProgress &&
			       playerEntity.hasRaccoonIntro &&
			       playerEntity.raccoonIntro.Step == RaccoonIntroStep.HUDRevealed;
		}

		void SetupAbility()
		{
			GameObject go = gameContext.companionEntity.view.gameObject;			
			// Unlike the dragon, the companion stays attached to the player for the shield.
			gameContext.companionEntity.isPlayerAttached = true;
			gameContext.companionEntity.viewLinkAnimator.Component.SetTrigger("Ability");
			UpdatePosition();
		}
		
		/// <summary>
		/// Finds the child named ability and gives it the player's scale, then tweens the companion
		/// over 0.15s to 4.55 units times the player's x scale above the player; for example, a
		/// scale of 2 puts it 9.1 units up.
		/// </summary>
		void UpdatePosition()
		{
			GameEntity companionEntity = gameContext.companionEntity;
			GameEntity player = gameContext.playerEntity;
			GameObject go = companionEntity.view.gameObject;
			Transform abilityTransform = go.transform.Find("ability");

			GameObject player_go = player.view.gameObject;
			float playerScale = player_go.transform.localScale.x;
			abilityTransform.localScale = player_go.transform.localScale;
			Vector3 endPosition = player_go.transform.localPosition + Vector3.up * 4.55f * playerScale;
			var tweener = go.transform.DOLocalMove(endPosition, abilitySwitchAnimTime * 0.5f);
            tweener.OnUpdate(() => { ResetTweenOncompleteIfPlayerDied(tweener); });
		}

		/// <summary>
		/// Uses the same clamped-lerp return as the dragon: the tween runs from the current
		/// distance to 0 over 0.15s, moves the companion only once the value drops below 1, and
		/// lands it on player position plus offset.
		/// </summary>
		void FinishAnimation()
		{
			GameEntity companion = gameContext.companionEntity;
			GameEntity player = gameContext.playerEntity;
			GameObject companionGO = companion.view.gameObject;
			GameObject playerGO = player.view.gameObject;
			companion.viewLinkAnimator.Component.SetTrigger("Float");
			companion.isPlayerAttached = true;

            var tweener = DOTween.To(() =>
            {
				Vector3 dstPos = playerGO.transform.localPosition + companion.offsetPosition.Pos;
				return Vector3.Distance(dstPos, companionGO.transform.localPosition);
			}, value =>
            {
				Vector3 dstPos = playerGO.transform.localPosition + companion.offsetPosition.Pos;
				companionGO.transform.localPosition = Vector3.Lerp(dstPos, companionGO.transform.localPosition, value);
			}, 0f, abilitySwitchAnimTime * 0.5f);
            tweener.OnUpdate(() => { ResetTweenOncompleteIfPlayerDied(tweener); });			
		}
		
		void ResetTweenOncompleteIfPlayerDied(Tween tween)
		{
			// Only death kills these tweens.
			if (gameContext != null && gameContext.playerEntity != null && gameContext.playerEntity.isDead)
			{
				tween.Kill();
			}
		}

		private void EnableInvulnerability()
		{
			GameEntity companionEntity = gameContext.companionEntity;
			GameEntity playerEntity    = gameContext.playerEntity;

			float currentTime   = playerEntity.hasInvulnerability ? playerEntity.invulnerability.TimeLeft : 0f;
			// Keeps any longer invulnerability the player already has; for example, 2s left with a
			// 5s shield gives 5s, while 8s left keeps 8s.
			float newDuration   = Mathf.Max(companionEntity.abilityShield.Duration, currentTime);
			
			//enable player invulnerability
			playerEntity.ReplaceInvulnerability(newDuration);
		}

		void StartSound()
		{
            stateContext.CreateEntity().AddPlayLoopSoundEffect(CLOUD_SOUND_ID);
		}

		void StopSound()
		{
            stateContext.CreateEntity().AddStopLoopSoundEffect(CLOUD_SOUND_ID);
		}
	}
}
