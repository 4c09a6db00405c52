/*
 * Runs every frame to drive the slide tutorial for the player entity. On ShowSlideButton it resets
 * its input flag and notifies every tutorial listener. On Slide, while no slide input exists and
 * the player is at or past EndPosX, it shows the tutorial overlay and sets world time scale to 0.
 * Any slide start, ongoing or stop input restores the time scale and closes the screen. On
 * SlideEnd it does the same and removes the step. A TutorialPerformed record for Slide turns the
 * whole tutorial off.
 */
using Entitas;
using Entitas.Unity;
using Selrolor.MinisRun;
using UnityEngine;

namespace Selrolor.MinisRun
{
	public class TutorialSlideSystem : IExecuteSystem
	{
		private readonly GameContext _gameContext;
		private readonly UIContext _uiContext;
		private readonly IGroup<GameEntity> _listeners;
		private readonly IGroup<GameEntity> _tutorialPerformedGroup;
		private readonly IGroup<InputEntity> _inputSlideGroup;
		/// <summary>
		/// Becomes true only when slide input arrives while the player is at or past EndPosX; it
		/// then blocks further pausing until ShowSlideButton or SlideEnd clears it.
		/// </summary>
		private bool _slideInputReceived;

		public TutorialSlideSystem(Contexts contexts)
		{
			_gameContext = contexts.game;
			_uiContext = contexts.uI;
			_listeners = contexts.game.GetGroup(GameMatcher.TutorialsListener);
			_tutorialPerformedGroup = contexts.game.GetGroup(GameMatcher.TutorialPerformed);
			// Matches an input entity holding any one of the three slide components, so a press, a
			// held slide or a release all count as input.
			_inputSlideGroup = contexts.input.GetGroup(InputMatcher.AnyOf(
				InputMatcher.InputSlideStart,
				InputMatcher.InputSlide,
				InputMatcher.InputSlideStop));
		}

		public void Execute()
		{
			if (ShouldShowButton())
			{
				_slideInputReceived = false;
				InformUI(TutorialStep.ShowSlideButton);
				return;
			}

			if (ShouldShowTutorial())
			{
				GameEntity playerEntity = _gameContext.playerEntity;
				
				switch (playerEntity.tutorialPlayStep.Step)
				{
					case TutorialStep.Slide:
						// Until slide input has been seen at the end position, the game is held
						// while none is present; any start, ongoing or stop input releases it.
						if (_inputSlideGroup.GetEntities().Length == 0)
						{
							if (_slideInputReceived)
								return;

							var isPlayerCloseEnough = IsPlayerCloseEnough();
							// Opening and pausing happen only when a TutorialScreen dialog already
							// exists; if GetDialog returns null, this frame does nothing.
							var tutorialScreen = _uiContext.GetDialog<TutorialScreen>();
							if (tutorialScreen != null)
							{
								// Reopens only while the screen is inactive, so the overlay is not
								// opened again on every paused frame.
								if (tutorialScreen.gameObject.activeInHierarchy == false && isPlayerCloseEnough)
								{
									tutorialScreen = (TutorialScreen) _uiContext.OpenDialog<TutorialScreen>(trackOnStack: false);

									if (tutorialScreen != null)
									{
										tutorialScreen.ShowOverlay();
									}
								}

								if (isPlayerCloseEnough)
								{
									PauseGame();
								}
							}

							return;
						}

						// Input that arrives before EndPosX leaves the flag false, so once the
						// player reaches the end point with no input present, the game pauses
						// again.
						_slideInputReceived = IsPlayerCloseEnough();
						UnpauseGame();
						CloseTutorialScreen();

						break;
					case TutorialStep.SlideEnd:
						_slideInputReceived = false;
						UnpauseGame();
						CloseTutorialScreen();
						// Removing the step ends the tutorial, since ShouldShowTutorial needs a
						// Slide or SlideEnd step.
						playerEntity.RemoveTutorialPlayStep();

						break;
				}
			}
		}

		private bool IsPlayerCloseEnough()
		{
			GameEntity playerEntity = _gameContext.playerEntity;
			if (playerEntity != null && playerEntity.hasView && playerEntity.isDead == false)
			{
				var playerPos = playerEntity.view.gameObject.transform.position;

				// Reads tutorialPlayStep without checking it; callers reach this only after
				// confirming the player has a Slide step.
				return playerPos.x >= playerEntity.tutorialPlayStep.EndPosX;
			}

			return false;
		}

		private bool ShouldShowButton()
		{
			GameEntity playerEntity = _gameContext.playerEntity;
			return playerEntity != null && playerEntity.hasView && !playerEntity.isDead &&
			       playerEntity.hasTutorialPlayStep &&
			       playerEntity.tutorialPlayStep.Step == TutorialStep.ShowSlideButton;
		}

		private bool ShouldShowTutorial()
		{
			GameEntity playerEntity = _gameContext.playerEntity;
			if (playerEntity == null ||
			    playerEntity.hasView == false ||
			    playerEntity.isDead ||
			    playerEntity.hasTutorialPlayStep == false ||
			    (playerEntity.tutorialPlayStep.Step != TutorialStep.Slide &&
			     playerEntity.tutorialPlayStep.Step != TutorialStep.SlideEnd))
				return false;

			GameEntity[] performedSteps = _tutorialPerformedGroup.GetEntities();
			foreach (GameEntity tutorialStep in performedSteps)
			{
				if (tutorialStep.tutorialPerformed.Step == TutorialStep.Slide)
					return false;
			}

			return true;
		}
		
		private void CloseTutorialScreen()
		{
			TutorialScreen tutorialScreen = _uiContext.GetDialog<TutorialScreen>();
			if (tutorialScreen != null)
			{
				tutorialScreen.ActionPerformed();
				_uiContext.CloseDialog(tutorialScreen);
			}
		}

		private void PauseGame()
		{
			// Checks Unity's global Time.timeScale, not the world time scale component; below 0.01
			// the replace is skipped.
			if (Time.timeScale < 0.01f) return;

			_gameContext.worldEntity.ReplaceWorldTimeScale(0f);
		}
		
		private void UnpauseGame()
		{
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
