/*
 * Runs every frame to drive the single-jump part of the tutorial for the player entity. While the
 * player's step is ShowJumpButton, it only notifies every tutorial listener. During SingleJump,
 * unless a TutorialPerformed record for SingleJump exists, it waits until the player reaches the
 * step's EndPosX. It then opens the tutorial overlay if no jump is under way, or drops the step if
 * the player already jumped. After the overlay is open, the first frame with a jump restores world
 * time scale to 1, tells the screen the action happened, closes it half a second later and removes
 * the step.
 */
using Entitas;
using Selrolor.MinisRun;
using UnityEngine;
using DG.Tweening;

namespace Selrolor.MinisRun
{
	public class TutorialSingleJumpSystem : IExecuteSystem
	{
		private GameContext _gameContext;
		private readonly IGroup<GameEntity> _listeners;
		private readonly IGroup<GameEntity> _tutorialPerformedGroup;
		private readonly UIContext _uiContext;

		/// <summary>
		/// Carries "overlay shown, waiting for a jump" between frames; cleared when the jump
		/// arrives, when the step is skipped, or on any frame where neither tutorial phase applies.
		/// </summary>
		private bool _isTriggered;
		private float _currentTimeScale;

		public TutorialSingleJumpSystem(Contexts contexts)
		{
			_gameContext = contexts.game;
			_listeners = contexts.game.GetGroup(GameMatcher.TutorialsListener);
			_tutorialPerformedGroup = contexts.game.GetGroup(GameMatcher.TutorialPerformed);

			_uiContext = contexts.uI;
			_isTriggered = false;
		}

		public void Execute()
		{
			if (ShouldShowButton())
			{
				InformUI(TutorialStep.ShowJumpButton);
				return;
			}

			if (ShouldShowTutorial())
			{
				GameEntity playerEntity = _gameContext.playerEntity;
				// Nothing happens before the player's X reaches EndPosX; e.g. with EndPosX 12, a
				// player at 11.9 keeps returning here.
				if (playerEntity.view.gameObject.transform.position.x < playerEntity.tutorialPlayStep.EndPosX)
					return;

				if (_isTriggered == false)
				{
					// No jumping component, or a quantity of zero, means the player has not jumped
					// yet, so the overlay opens once and later frames wait in the branch below.
					if (playerEntity.hasJumping == false || playerEntity.jumping.Quantity < 1)
					{
						TutorialScreen tutorialScreen =
							(TutorialScreen) _uiContext.OpenDialog<TutorialScreen>(trackOnStack: false);
						tutorialScreen.ShowOverlay();
						_isTriggered = true;
						return;
					}

					// Player is trying to skip the tutorial, so it can jump before seeing the tutorial
					playerEntity.RemoveTutorialPlayStep();
					_isTriggered = false;
				}
				else if (_isTriggered && playerEntity.hasJumping && playerEntity.jumping.Quantity > 0)
				{
					UnpauseGame();
					TutorialScreen tutorialScreen = _uiContext.GetDialog<TutorialScreen>();
					tutorialScreen.ActionPerformed();

					// The close is delayed 0.5 seconds by a tween callback, so the screen stays up
					// briefly after ActionPerformed.
					DOTween.Sequence()
						.InsertCallback(0.5f,
							() => _uiContext.CloseDialog(tutorialScreen));

					playerEntity.RemoveTutorialPlayStep();
				}

				return;
			}
			
			// resets the triggered when player dies or has finished jumping twice
			_isTriggered = false;
		}

		private bool ShouldShowButton()
		{
			GameEntity playerEntity = _gameContext.playerEntity;
			return playerEntity.hasView &&
			       !playerEntity.isDead &&
			       playerEntity.hasTutorialPlayStep &&
			       playerEntity.tutorialPlayStep.Step == TutorialStep.ShowJumpButton;
		}

		private bool ShouldShowTutorial()
		{
			GameEntity playerEntity = _gameContext.playerEntity;
			if (playerEntity.hasView == false ||
			    playerEntity.isDead ||
			    playerEntity.hasTutorialPlayStep == false ||
			    playerEntity.tutorialPlayStep.Step != TutorialStep.SingleJump)
				return false;

			// Any SingleJump record in the performed group switches this tutorial off, whatever
			// step the player still holds.
			GameEntity[] performedSteps = _tutorialPerformedGroup.GetEntities();
			foreach (GameEntity tutorialStep in performedSteps)
			{
				if (tutorialStep.tutorialPerformed.Step == TutorialStep.SingleJump)
					return false;
			}

			return true;
		}
		
		/// <summary>
		/// Also clears _isTriggered, so the next showing of the tutorial starts from the overlay
		/// stage again.
		/// </summary>
		private void UnpauseGame()
		{
			_isTriggered = false;
			_gameContext.worldEntity.ReplaceWorldTimeScale(1f);
		}
		
		private void InformUI(TutorialStep tutorialStepAction)
		{
			foreach (GameEntity listeners in _listeners.GetEntities())
			{
				listeners.tutorialsListener.listener.OnTutorialAction(tutorialStepAction);
			}
		}
	}
}
