using System.Collections.Generic;
using Entitas;

namespace Selrolor.MinisRun
{
	/// <summary>
	/// Sets the coins collected in the run back to zero when the player reaches the tutorial's
	/// end, so the coins of the tutorial part are not kept.
	/// </summary>
	public class TutorialResetCoinsSystem : ReactiveSystem<InputEntity>
	{
		private readonly GameContext _gameContext;

		public TutorialResetCoinsSystem(Contexts contexts) : base(contexts.input)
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
			_gameContext.worldEntity.ReplaceCoins(0);
		}
	}
}
