using System.Collections.Generic;
using Entitas;

namespace Selrolor.MinisRun
{
	/// <summary>
	/// Sets the coins collected in the run back to zero when the player reaches the tutorial's
	/// end, so the coins of the tutorial part are not kept.
	/// </summary>
	public class TutorialResetCoinsSystem : ReactiveSystem<GameEntity>
	{
		private readonly GameContext _gameContext;

		public TutorialResetCoinsSystem(Contexts contexts) : base(contexts.game)
		{
			_gameContext = contexts.game;
		}

		// The end of the tutorial part is passed when its flag is taken off a level element still
		// in the world (TutorialTriggerReachedSystem).
		protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context) =>
			context.CreateCollector(GameMatcher.TutorialEnd.Removed());

		protected override bool Filter(GameEntity entity) =>
			!entity.isTutorialEnd && entity.hasPosition;

		protected override void Execute(List<GameEntity> entities)
		{
			_gameContext.worldEntity.ReplaceCoins(0);
		}
	}
}
