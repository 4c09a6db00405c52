/*
 * Reacts to jump-performed input while the player's tutorial step is SingleJump, and removes the
 * step when the jump happens within the step's X range. Any jump count qualifies.
 */
using System.Collections.Generic;
using Entitas;
using Selrolor.MinisRun;

namespace Selrolor.MinisRun
{
	public class TutorialSkipSingleJumpSystem : ReactiveSystem<InputEntity>
	{
		private GameContext _gameContext;

		public TutorialSkipSingleJumpSystem(Contexts contexts) : base(contexts.input)
		{
			_gameContext = contexts.game;
		}

		protected override bool Filter(InputEntity entity) =>
			_gameContext.playerEntity.hasTutorialPlayStep &&
			_gameContext.playerEntity.tutorialPlayStep.Step == TutorialStep.SingleJump;

		protected override ICollector<InputEntity> GetTrigger(IContext<InputEntity> context) =>
			context.CreateCollector(InputMatcher.InputJumpPerformed);

		protected override void Execute(List<InputEntity> entities)
		{
			//Disable this tutorial once the player has jumped
			GameEntity playerEntity = _gameContext.playerEntity;
			var playerPos = playerEntity.view.gameObject.transform.position;

			// Both bounds are inclusive; with StartPosX 5 and EndPosX 9, a jump at exactly 9 still
			// removes the step.
			if (playerPos.x >= playerEntity.tutorialPlayStep.StartPosX &&
			    playerPos.x <= playerEntity.tutorialPlayStep.EndPosX)
			{
				playerEntity.RemoveTutorialPlayStep();
			}
		}
	}
}
