/*
 * Runs every frame to slow world time to a stop as the player approaches a tutorial step flagged
 * StopTime. ShouldStopTime starts a slowdown only when the player is alive with a view, the world
 * isn't paused, its scale isn't negative and no jump is under way. SlowTime then maps the player's
 * X onto a curve that takes the scale from 1 toward 0. The slowdown ends when another system
 * raises the scale, when the step disappears, when the player jumps, or when the scale drops below
 * 0.01 and is snapped to 0.
 */
using Entitas;
using UnityEngine;

namespace Selrolor.MinisRun
{
	public class TutorialTimeControlSystem : IExecuteSystem
	{
		private readonly GameContext gameContext;
		private StateEntity tutorialData;
		/// <summary>
		/// Holds the world time scale as it stood at the end of the previous frame, so SlowTime can
		/// tell when another system has raised it.
		/// </summary>
		private float lastTime;
		private bool isStopingTime;
		private TutorialSettingsSO tutorialSettings;

		public TutorialTimeControlSystem(Contexts contexts)
		{
			gameContext = contexts.game;
			tutorialSettings = SettingsService.GetSetting<TutorialSettingsSO>();
		}

		public void Execute()
		{
			var playerEntity = gameContext.playerEntity;
			if (playerEntity.hasTutorialPlayStep && playerEntity.tutorialPlayStep.StopTime && playerEntity.hasView)
			{
				var playerPos = playerEntity.view.gameObject.transform.position;
				var stopPoint = playerEntity.tutorialPlayStep.EndPosX +
				                SettingsService.GetSetting<TutorialSettingsSO>().SlowDownMargin;
			}

			if (ShouldStopTime())
			{
				isStopingTime = true;
			}

			if (isStopingTime)
			{
				SlowTime();
			}

			lastTime = gameContext.worldEntity.worldTimeScale.scale;
		}

		//if tutorial play step and it's not jumping and has view
		//calculate stop point from step
		//when its the correct step and player hasn't jumped yet
		//slowly decrease the timeScale until it reaches 0
		//but only if we haven't started the jump step yet
		private void SlowTime()
		{
			var playerEntity = gameContext.playerEntity;

			// A scale above last frame's value means another system raised it, so the slowdown
			// stops without writing anything.
			if (gameContext.worldEntity.worldTimeScale.scale > lastTime)
			{
				isStopingTime = false;
				return;
			}
			
			if (playerEntity.hasTutorialPlayStep && playerEntity.tutorialPlayStep.StopTime && playerEntity.hasView)
			{
				var playerPos = playerEntity.view.gameObject.transform.position;
				var stopPoint = playerEntity.tutorialPlayStep.EndPosX +
				                SettingsService.GetSetting<TutorialSettingsSO>().SlowDownMargin;

				// E.g. StartPosX 10, threshold offset 2, EndPosX 20, margin 1: stop point 21, and
				// a player at 16.5 gives InverseLerp(12, 21, 16.5) = 0.5, so the scale becomes
				// Lerp(1, 0, curve(0.5)).
				var percentage = Mathf.InverseLerp(
					playerEntity.tutorialPlayStep.StartPosX + SettingsService.GetSetting<TutorialSettingsSO>()
					    .SlowDownThresholdOffset, stopPoint, playerPos.x);

				if (playerPos.x >= stopPoint && !playerEntity.isSliding)
				{
					// Once the player is past the stop point and not sliding, the world distance
					// is pinned to the stop point minus the camera's X offset.
					gameContext.worldEntity.world.Distance = stopPoint - SettingsService.SettingsSO.PlayerCameraOffset.x;
				}

				gameContext.worldEntity.ReplaceWorldTimeScale(Mathf.Lerp(1f, 0f,
					tutorialSettings.SlowDownCurve.Evaluate(percentage)));
			}
			else
			{
				// Without a StopTime step, or without a view, time returns to normal speed and the
				// slowdown ends.
				gameContext.worldEntity.ReplaceWorldTimeScale(1f);
				isStopingTime = false;
			}

			// A jump always wins over the curve and restores full speed, even on the frame the
			// curve was just applied.
			if (playerEntity.hasJumping && playerEntity.jumping.Quantity > 0)
			{
				gameContext.worldEntity.ReplaceWorldTimeScale(1f);
				isStopingTime = false;
			}

			// Snapping to exactly 0 and clearing the flag means a fully stopped world is left for
			// other systems to restart.
			if (gameContext.worldEntity.worldTimeScale.scale < 0.01f)
			{
				gameContext.worldEntity.ReplaceWorldTimeScale(0f);
				isStopingTime = false;
			}
		}

		private bool ShouldStopTime()
		{
			var playerEntity = gameContext.playerEntity;
			if (isStopingTime) return false;
			if (gameContext.worldEntity.isPaused) return false;
			if (gameContext.worldEntity.worldTimeScale.scale < 0) return false;
			if (!playerEntity.hasView || playerEntity.isDead) return false;
			if (!playerEntity.hasTutorialPlayStep || !playerEntity.tutorialPlayStep.StopTime) return false;
			if (playerEntity.hasJumping && playerEntity.jumping.Quantity > 0) return false;
			return true;
		}
	}
}
