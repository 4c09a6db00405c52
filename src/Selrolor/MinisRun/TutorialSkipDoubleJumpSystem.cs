/*
 * Reacts to jump-performed input while the player's tutorial step is DoubleJump, and removes that
 * step when the player is inside the step's StartPosX to EndPosX range and already has more than
 * one jump. Filter reads only game state, so every input entity in a batch passes or fails alike.
 */
using System.Collections.Generic;
using Entitas;
using Selrolor.MinisRun;

namespace Selrolor.MinisRun
{
	public class TutorialSkipDoubleJumpSystem : ReactiveSystem<InputEntity>
	{
		private GameContext _gameContext;

		public TutorialSkipDoubleJumpSystem(Contexts contexts) : base(contexts.input) =>
			_gameContext = contexts.game;

		protected override ICollector<InputEntity> GetTrigger(IContext<InputEntity> context) =>
			context.CreateCollector(InputMatcher.InputJumpPerformed);

		protected override bool Filter(InputEntity entity) =>
			_gameContext.playerEntity.hasTutorialPlayStep &&
			_gameContext.playerEntity.tutorialPlayStep.Step == TutorialStep.DoubleJump;

		protected override void Execute(List<InputEntity> entities)
		{
			GameEntity playerEntity = _gameContext.playerEntity;
			var playerPos = playerEntity.view.gameObject.transform.position;

			if (playerPos.x >= playerEntity.tutorialPlayStep.StartPosX &&
			    playerPos.x <= playerEntity.tutorialPlayStep.EndPosX &&
			    playerEntity.hasJumping &&
			    playerEntity.jumping.Quantity > 1)
			{
				playerEntity.RemoveTutorialPlayStep();
			}
		}
	}
}
