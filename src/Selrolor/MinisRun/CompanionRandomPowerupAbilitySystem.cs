/*
 * Drives the random-powerup companion ability. While gameplay runs, the ability timer counts down,
 * and when it expires it is refilled with the charging time and the companion plays its ability
 * animation. A value tween lasting UnicornAnimationLength serves as the delay; when it completes,
 * a magnet or score token is placed near the player's screen anchor, snapped between nearby
 * collectibles when close enough, with four particle bursts around it, and the companion returns
 * to its float state. Killing the tween on death skips OnComplete, so no token is placed then.
 */
using System.Collections.Generic;
using DG.Tweening;
using Entitas;
using UnityEngine;

namespace Selrolor.MinisRun
{
    public class CompanionRandomPowerupAbilitySystem : IExecuteSystem
    {
        private readonly GameContext gameContext;
        private readonly InputContext inputContext;
        /// <summary>
        /// Live group of collectibles, used to line up the new token with the existing ones.
        /// </summary>
        private readonly IGroup<GameEntity> collectibles;
        public CompanionRandomPowerupAbilitySystem(Contexts contexts)
        {
            gameContext = contexts.game;
            inputContext = contexts.input;
            collectibles = gameContext.GetGroup(GameMatcher.Collectible);
        }

        public void Execute()
        {
            if (CanExecute())
            {
				var companionEntity = gameContext.companionEntity;
				companionEntity.abilityTimer.TimeLeft -= GameTime.UnscaledDeltaTime;

                var playerEntity = gameContext.playerEntity;
				if (companionEntity.abilityTimer.TimeLeft <= 0 && !playerEntity.isAbilityRun)
				{
					// The timer is refilled when the ability triggers, so charging overlaps the
					// animation; for example, with a charging time of 10 and an animation of 2,
					// the next trigger comes 10s after this one and 8s after the token appears.
					companionEntity.ReplaceAbilityTimer(companionEntity.abilityChargingTime.ChargingTime);
					SetupAbility();
				}
			}
        }
        
        private bool CanExecute()
		{
			var companionEntity = gameContext.companionEntity;
			var playerEntity    = gameContext.playerEntity;
			var worldEntity     = gameContext.worldEntity;
			return playerEntity != null  &&
			       playerEntity.hasView  &&
			       companionEntity != null&&
			       companionEntity.hasView       &&
			       !worldEntity.isPaused  &&
			       !playerEntity.isDead  && 
			       companionEntity.isAbilityRandomPowerup  && 
			       companionEntity.hasAbilityTimer &&
			       playerEntity.hasRaccoonIntro &&
			       playerEntity.raccoonIntro.Step == RaccoonIntroStep.HUDRevealed;
		}

		void SetupAbility()
		{
			GameEntity companionEntity = gameContext.companionEntity;
			companionEntity.viewLinkAnimator.Component.SetTrigger("Ability");
            var time = SettingsService.SettingsSO.UnicornAnimationLength;
			float value = 0f;
            // Tweens a throwaway local from 0 to time over time seconds, only to get a delay that
            // can be cancelled and that fires OnComplete.
            var tweener = DOTween.To(() => value, (curValue) => value = curValue, time, time);
            tweener.OnComplete(() =>
            {
                PlaceToken();
				FinishAnimation();
			});
            tweener.OnUpdate(() => { ResetTweenOncompleteIfPlayerDied(tweener); });
		}

        private void PlaceToken()
        {
            if ( gameContext != null && gameContext.playerEntity != null && gameContext.playerEntity.hasView)
            {
                GameEntity playerEntity = gameContext.playerEntity;
                var playerGO = playerEntity.view.gameObject;

                var settings = SettingsService.GetSetting<LevelElementsAssetsSettingsSO>();

				// If the element is null, placement and particles are skipped, but FinishAnimation
				// still runs from the tween callback.
				LevelElement element = settings.GetLevelElement(GetAvailableTokenName());
                if (element != null)
				{
                    LevelElementData data = new LevelElementData(element.Data);
                    data.AssetName = element.name;

					// The target is the player's world position shifted by the screen anchor, then
					// adjusted by FindTokenPosition.
					data.Position = FindTokenPosition(playerGO.transform.position + SettingsService.SettingsSO.AnchorToScreen);
					
		            // Four particle effects ring the token, half a unit above, left, right and
		            // below it.
		            AddParticleEffects(data.Position + Vector3.up * 0.5f);
		            AddParticleEffects(data.Position + Vector3.left * 0.5f);
		            AddParticleEffects(data.Position + Vector3.right * 0.5f);
		            AddParticleEffects(data.Position + Vector3.down * 0.5f);

					gameContext.CreateLevelElement(data);
				}
            }
        }

		/// <summary>
		/// Tracks the nearest and second-nearest collectible by squared distance and proposes their
		/// midpoint; with only one collectible, the second stays the same entry, so the midpoint is
		/// that collectible. The midpoint is used only if its x is within UnicornSpawnThreshold of
		/// the requested x. For example, with target (10,0,0) and collectibles at (9,0,0) and
		/// (12,0,0), the squared distances are 1 and 4 and the midpoint (10.5,0,0) is used when the
		/// threshold exceeds 0.5.
		/// </summary>
		private Vector3 FindTokenPosition(Vector3 placementPosition)
		{
            GameEntity[] entities = collectibles.GetEntities();
            
            if (entities.Length > 0)
            {
				Vector3 correctCollectiblePosition = entities[0].view.gameObject.transform.position;
				Vector3 dstVector          = placementPosition - correctCollectiblePosition;
				float distance_cur         = dstVector.sqrMagnitude;
				Vector3 closestToClosest   = correctCollectiblePosition;
				float distance_second      = float.MaxValue;

				//First, find the collectible that matches the closest to the expected position
				for(int i = 1; i < entities.Length; i++)
				{
					Vector3 otherCollectiblePosition = entities[i].view.gameObject.transform.position;
					dstVector                        = placementPosition - otherCollectiblePosition;
					float distance_other             = dstVector.sqrMagnitude;

					// On a tie, the later entity becomes nearest and the previous nearest drops to
					// second.
					if (distance_other <= distance_cur)
					{
						closestToClosest          = correctCollectiblePosition;
						distance_second           = distance_cur;
						correctCollectiblePosition = otherCollectiblePosition;
						distance_cur              = distance_other;
					}
					else if (distance_other < distance_second)
					{
						closestToClosest          = otherCollectiblePosition;
						distance_second           = distance_other;
					}
				}

                Vector3 calculatedPosition = (correctCollectiblePosition + closestToClosest) * 0.5f;
				return (Mathf.Abs(calculatedPosition.x - placementPosition.x) < SettingsService.SettingsSO.UnicornSpawnThreshold) ? calculatedPosition : placementPosition;
            }
			// With no collectibles, the target is returned unchanged.
			return placementPosition;
		}

		void FinishAnimation()
		{
			// Guarded because this runs from a tween callback, outside the checks in CanExecute.
			if (gameContext != null && gameContext.companionEntity != null && gameContext.companionEntity.hasViewLinkAnimator)
			{
				GameEntity companionEntity = gameContext.companionEntity;
				companionEntity.viewLinkAnimator.Component.SetTrigger("Float");
				companionEntity.isPlayerAttached = true;
			}
		}

        private void AddParticleEffects(Vector3 position)
        {
            // Particles are requested through a new input entity flagged isInput that holds the
            // position.
            InputEntity entity = inputContext.CreateEntity();
            entity.isInput = true;
            entity.AddCreateParticles(position);
        }

		void ResetTweenOncompleteIfPlayerDied(Tween tween)
		{
			// Only death kills the tween here; a finished level does not.
			if (gameContext != null && gameContext.playerEntity != null && gameContext.playerEntity.isDead)
			{
				tween.Kill();
			}
		}
		
		string GetAvailableTokenName()
		{
			// Random.Range with ints excludes the upper bound, so index 0 or 1 is picked with
			// equal chance.
			return (new List<string>(){ "MagnetCollectible", "UpgradeScoreToken" }).Count < 1
				? string.Empty
				: (new List<string> { "MagnetCollectible", "UpgradeScoreToken" })[Random.Range(0, (new List<string> { "MagnetCollectible", "UpgradeScoreToken" }).Count)];
		}		
    }
}
