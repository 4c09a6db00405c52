using System.Collections.Generic;
using Entitas;

namespace Selrolor.MinisRun
{
	/// <summary>
	/// Sets the run's score back to zero when the player reaches the tutorial's end, so the real
	/// run starts from nothing.
	/// </summary>
	public class TutorialResetScoreSystem : ReactiveSystem<InputEntity>
	{
		private readonly GameContext _gameContext;

		public TutorialResetScoreSystem(Contexts contexts) : base(contexts.input)
		{
			_gameContext = contexts.game;
		}

		protected override ICollector<InputEntity> GetTrigger(IContext<InputEntity> context) =>
			context.CreateCollector(InputMatcher.Collision);

		protected override bool Filter(InputEntity entity) =>
			entity.hasCollision &&
			entity.collision.from != null &&
			entity.collision.to != null &&
			entity.collision.from.isPlayer &&
			entity.collision.to.isTutorialEnd;

		protected override void Execute(List<InputEntity> entities)
		{
			_gameContext.worldEntity.ReplaceScore(0);
		}
	}
}
