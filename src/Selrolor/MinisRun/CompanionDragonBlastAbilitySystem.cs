/*
 * Runs the dragon blast companion ability each frame as a two-phase cycle kept on the companion
 * entity. While the charging progress is below 1, the ability timer counts down; when it expires
 * and the player is not in an ability run, progress is set full with the ability duration as its
 * time left. During that active phase the companion flies ahead of the player, looping particles
 * and a looped sound play, and obstacles in a band ahead of it are flagged destroyed every frame.
 * When the duration runs out or the level finishes, the timer is refilled with the charging time,
 * progress is zeroed and the companion floats back, while every tween polls the player state on
 * each update and is killed on death or level end.
 */
using DG.Tweening;
using Entitas;
using UnityEngine;

namespace Selrolor.MinisRun
{
    public class CompanionDragonBlastAbilitySystem : IExecuteSystem
    {
        /// <summary>
        /// The same sound id goes into both the play and the stop request, so the two stay paired
        /// on one loop.
        /// </summary>
        private const string DRAGON_SOUND_ID = "companion_ability_dragon";
        private readonly GameContext gameContext;
		private readonly StateContext stateContext;
        /// <summary>
        /// Live group of obstacle entities that DetroyObstacles scans on each active frame.
        /// </summary>
        private readonly IGroup<GameEntity> obstacles;

        public CompanionDragonBlastAbilitySystem(Contexts contexts) 
        {
			gameContext = contexts.game;
			stateContext = contexts.state;
			obstacles = gameContext.GetGroup(GameMatcher.Obstacle);
		}

		public void Execute()
		{
			if (CanExecute())
			{
				var companionEntity = gameContext.companionEntity;
				// PercentCharged is the phase switch: 0 means charging and 1 means active, and
				// CompanionSetupAbilitySystem starts it at 0.
				var isBarFull = companionEntity.abilityChargingProgress.PercentCharged >= 1;
				if (!isBarFull)
				{
					companionEntity.abilityTimer.TimeLeft -= GameTime.UnscaledDeltaTime;
					var playerEntity = gameContext.playerEntity;
					if (companionEntity.abilityTimer.TimeLeft <= 0 && !playerEntity.isAbilityRun)
					{
						// Entering the active phase sets progress 1 with the duration as time
						// left; for example, a duration of 4 gives a 4-second blast counted down
						// in the else branch.
						companionEntity.ReplaceAbilityChargingProgress(1, companionEntity.abilityDuration.Duration);
						SetupAbility();

						StartParticles();
						StartSound();
					}
				}
				else
				{
					companionEntity.abilityChargingProgress.TimeLeft -= GameTime.UnscaledDeltaTime;
					var playerEntity = gameContext.playerEntity;
					// Besides running out of time, the blast ends as soon as the level is
					// finished.
					if (companionEntity.abilityChargingProgress.TimeLeft <= 0f ||
					    (playerEntity.isDead || playerEntity.hasLevelFinished))
					{
						// Refilling with the full charging time means the next blast starts one
						// charging time after this one ends.
						companionEntity.ReplaceAbilityTimer(companionEntity.abilityChargingTime.ChargingTime);
						companionEntity.ReplaceAbilityChargingProgress(0f, 0f);
						FinishAnimation();

						StopParticles();
						StopSound();
					}

					// This also runs on the ending frame, so obstacles in range are still flagged
					// on the last frame.
					DetroyObstacles();
				}
			}
			else if (AbilityIsPlaying())
			{
				var companionEntity = gameContext.companionEntity;
				companionEntity.ReplaceAbilityTimer(companionEntity.abilityChargingTime.ChargingTime);
				companionEntity.ReplaceAbilityChargingProgress(0f, 0f);
				StopParticles();
				StopSound();
			}
		}

		/// <summary>
		/// This requires a dead player, while CanExecute requires a live one, so it only matches a
		/// blast that still had time left when the player died.
		/// </summary>
		bool AbilityIsPlaying()
		{
			var companionEntity = gameContext.companionEntity;
			var playerEntity = gameContext.playerEntity;
			return playerEntity != null && 
			       playerEntity.hasView &&
			       playerEntity.isDead && 
			       companionEntity != null && 
			       companionEntity.hasView &&
			       companionEntity.isAbilityDragonBlast &&
			       companionEntity.abilityChargingProgress.TimeLeft > 0;
		}
		
		/// <summary>
		/// Every condition must hold, including an unpaused world and the intro at HUDRevealed,
		/// before any countdown advances; if one fails, the timers simply freeze.
		/// </summary>
		bool CanExecute()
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
			       companionEntity.isAbilityDragonBlast  &&
			       companionEntity.hasAbilityChargingProgress  && 
			       companionEntity.hasAbilityTimer &&
			       playerEntity.hasRaccoonIntro &&
			       playerEntity.raccoonIntro.Step == RaccoonIntroStep.HUDRevealed;
		}

		/// <summary>
		/// Detaches the companion and tweens it over 0.7s to the player's local position plus half
		/// the anchor's x and its full y and z; for example, anchor (8,2,0) with the player at
		/// (3,0,0) gives (7,2,0).
		/// </summary>
		void SetupAbility()
		{
			GameEntity companionEntity = gameContext.companionEntity;
			GameEntity player = gameContext.playerEntity;
			GameObject go = companionEntity.view.gameObject;
			GameObject player_go = player.view.gameObject;
			companionEntity.isPlayerAttached = false;
			companionEntity.viewLinkAnimator.Component.SetTrigger("Ability");
			var anchorToScreen = SettingsService.SettingsSO.AnchorToScreen;
			Vector3 endPosition = new Vector3(anchorToScreen.x * 0.5f, anchorToScreen.y, anchorToScreen.z) + player_go.transform.localPosition;
            var tweener = go.transform.DOLocalMove(endPosition, 0.7f);
            tweener.OnUpdate(() => { ResetTweenOncompleteIfPlayerDied(tweener); });
		}

		void FinishAnimation()
		{
			GameEntity companion = gameContext.companionEntity;
			GameEntity player = gameContext.playerEntity;
			GameObject companionGO = companion.view.gameObject;
			GameObject playerGO = player.view.gameObject;
			companion.viewLinkAnimator.Component.SetTrigger("Float");
			companion.isPlayerAttached = true;

            // The tween runs from the current distance to the follow target down to 0. Each step
            // lerps from the target toward the current position by that value, and Vector3.Lerp
            // clamps t to [0,1], so the companion holds still while the value is above 1, then
            // closes in and lands exactly on player position plus offset at 0. Recomputing the
            // target on every step follows a moving player.
            var tweener = DOTween.To(() =>
            {
				Vector3 dstPos = playerGO.transform.localPosition + companion.offsetPosition.Pos;
				return Vector3.Distance(dstPos, companionGO.transform.localPosition);
			}, value =>
            {
				Vector3 dstPos = playerGO.transform.localPosition + companion.offsetPosition.Pos;
				companionGO.transform.localPosition = Vector3.Lerp(dstPos, companionGO.transform.localPosition, value);
			}, 0f, 1f);
            tweener.OnUpdate(() => { ResetTweenOncompleteIfPlayerDied(tweener); });
        }		
		
		/// <summary>
		/// Runs on every update of this system's tweens. On death or level end it kills the tween
		/// and stops particles and sound, and on level end it also reattaches the companion to the
		/// player.
		/// </summary>
		void ResetTweenOncompleteIfPlayerDied(Tween tween)
		{
			if (gameContext != null && gameContext.playerEntity != null)
			{
				if (gameContext.playerEntity.isDead || gameContext.playerEntity.hasLevelFinished)
				{
					if (gameContext.playerEntity.hasLevelFinished)
					{
						gameContext.companionEntity.isPlayerAttached = true;
					}
					tween.Kill();
					StopParticles();
					StopSound();
				}
			}
		}		

		/// <summary>
		/// Flags each viewed obstacle whose world x lies between the companion's x and that x plus
		/// DragonBlastRange, inclusive; for example, a companion at x 10 with range 5 catches
		/// obstacles from 10 to 15. The isErupt flag lets later frames skip obstacles that were
		/// already hit.
		/// </summary>
		private void DetroyObstacles()
		{
			GameEntity companionEntity = gameContext.companionEntity;
			Transform companionTransform = companionEntity.view.gameObject.transform;

			foreach (var entity in obstacles.GetEntities())
			{
				if (entity.hasView)
				{
					if (entity.isErupt) continue;

					var x = entity.view.gameObject.transform;
					if (x.position.x >= companionTransform.position.x && 
					    x.position.x <= companionTransform.position.x + SettingsService.SettingsSO.DragonBlastRange)
					{
						entity.isDestroyed = true;
						entity.isErupt = true;
					}
				}
			}
		}
        
        private void StartParticles()
        {
            GameEntity companionEntity = gameContext.companionEntity;

            // Passing true also finds particle systems on inactive children.
            ParticleSystem[] system = companionEntity.view.gameObject.GetComponentsInChildren<ParticleSystem>(true);
            foreach (var particleSystem in system)
            {
				var particleMainModule = particleSystem.main;
				particleMainModule.loop = true;
				// Particles start at double speed, and CreateParticlesTween eases them back to 1
				// over 0.5s after a 0.3s delay, which gives a fast burst at launch.
				particleMainModule.simulationSpeed = 2f;
                CreateParticlesTween(particleMainModule);
                particleSystem.Play(true);
            }
        }

        /// <summary>
        /// The closures capture the main module, which acts on its particle system, so the tween
        /// drives that system's simulation speed; the tween is also killed on death or level end.
        /// </summary>
        private void CreateParticlesTween(ParticleSystem.MainModule mainModule)
        {
            var particleTween = DOTween.To(() => mainModule.simulationSpeed, (x) => mainModule.simulationSpeed = x, 1f, 0.5f)
                                       .SetDelay(0.3f);
            particleTween.OnUpdate(() => { ResetTweenOncompleteIfPlayerDied(particleTween); });
        }
                
        private void StopParticles()
        {
            GameEntity companionEntity = gameContext.companionEntity;

            ParticleSystem[] system = companionEntity.view.gameObject.GetComponentsInChildren<ParticleSystem>(true);
            foreach (var particleSystem in system)
            {
				var particleMainModule = particleSystem.main;
				particleMainModule.simulationSpeed = 2f;
				particleSystem.Stop(true);
            }
        }

		void StartSound()
		{
            // Playback is requested by creating a state entity that carries the sound id, not by
            // calling audio directly.
            stateContext.CreateEntity().AddPlayLoopSoundEffect(DRAGON_SOUND_ID);
		}

		void StopSound()
		{
            stateContext.CreateEntity().AddStopLoopSoundEffect(DRAGON_SOUND_ID);
		}
	}
}
