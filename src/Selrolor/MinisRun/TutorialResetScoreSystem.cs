using System.Collections.Generic;
using Entitas;

namespace Selrolor.MinisRun
{
	/// <summary>
	/// Sets the run's score back to zero when the player reaches the tutorial's end, so the real
	/// run starts from nothing.
	/// </summary>
	public class TutorialResetScoreSystem : ReactiveSystem<GameEntity>
	{
		private readonly GameContext _gameContext;

		public TutorialResetScoreSystem(Contexts contexts) : base(contexts.game)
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
			_gameContext.worldEntity.ReplaceScore(0);
		}
	}
}
