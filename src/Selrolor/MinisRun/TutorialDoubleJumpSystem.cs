/*
 * Runs every frame, and ShouldShowTutorial gates all of its work; when that check fails, the
 * triggered flag resets. Once the player passes the step's end x position, the first frame checks
 * whether a double jump already happened. If not, it opens the tutorial screen with its overlay
 * and sets the flag; if so, it removes the step. While the flag is set, a later double jump
 * restores world time scale 1, tells the screen the action was performed, closes it half a second
 * later through a DOTween sequence, and removes the step.
 */
using Entitas;
using DG.Tweening;

namespace Selrolor.MinisRun
{
	/// <summary>
	/// Drives the double-jump tutorial like TutorialSingleJumpSystem drives the single jump: the
	/// overlay opens once the player reaches the step's end position without a double jump, and
	/// closes after the second jump. A player who double-jumped before that point drops the step.
	/// </summary>
	public class TutorialDoubleJumpSystem : IExecuteSystem
	{
		private GameContext _gameContext;
		private readonly IGroup<GameEntity> _tutorialPerformedGroup;
		private readonly UIContext _uiContext;

		/// <summary>
		/// True while the overlay is open and the system waits for the double jump.
		/// </summary>
		private bool _isTriggered;

		public TutorialDoubleJumpSystem(Contexts contexts)
		{
			_gameContext = contexts.game;
			_tutorialPerformedGroup = contexts.game.GetGroup(GameMatcher.TutorialPerformed);
			_uiContext = contexts.uI;
			_isTriggered = false;
		}

		public void Execute()
		{
			if (!ShouldShowTutorial())
			{
				_isTriggered = false;
				return;
			}

			GameEntity playerEntity = _gameContext.playerEntity;
			if (playerEntity.view.gameObject.transform.position.x < playerEntity.tutorialPlayStep.EndPosX)
				return;

			// A jump quantity above 1 counts as the double jump; a player without the jumping
			// component has none.
			bool hasDoubleJumped = playerEntity.hasJumping && playerEntity.jumping.Quantity > 1;
			if (_isTriggered == false)
			{
				if (!hasDoubleJumped)
				{
					TutorialScreen tutorialScreen =
						(TutorialScreen) _uiContext.OpenDialog<TutorialScreen>(trackOnStack: false);
					tutorialScreen.ShowOverlay();
					_isTriggered = true;
					return;
				}

				playerEntity.RemoveTutorialPlayStep();
			}
			else if (hasDoubleJumped)
			{
				_isTriggered = false;
				_gameContext.worldEntity.ReplaceWorldTimeScale(1f);
				TutorialScreen tutorialScreen = _uiContext.GetDialog<TutorialScreen>();
				tutorialScreen.ActionPerformed();
				DOTween.Sequence()
					.InsertCallback(0.5f,
						() => _uiContext.CloseDialog(tutorialScreen));
				playerEntity.RemoveTutorialPlayStep();
			}
		}

		private bool ShouldShowTutorial()
		{
			GameEntity playerEntity = _gameContext.playerEntity;
			if (playerEntity == null ||
			    playerEntity.hasView == false ||
			    playerEntity.isDead ||
			    playerEntity.hasTutorialPlayStep == false ||
			    playerEntity.tutorialPlayStep.Step != TutorialStep.DoubleJump)
				return false;

			foreach (GameEntity tutorialStep in _tutorialPerformedGroup.GetEntities())
			{
				if (tutorialStep.tutorialPerformed.Step == TutorialStep.DoubleJump)
					return false;
			}

			return true;
		}
	}
}
