using System.Collections.Generic;
using Entitas;

namespace Selrolor.MinisRun
{
	/// <summary>
	/// Keeps the player in god mode while a tutorial step is in play, so an obstacle met while the
	/// game waits for the taught move costs nothing; god mode ends with the step.
	/// </summary>
	public class TutorialGodModeSystem : ReactiveSystem<GameEntity>
	{
		public TutorialGodModeSystem(Contexts contexts) : base(contexts.game)
		{
		}

		protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context) =>
			context.CreateCollector(GameMatcher.TutorialPlayStep.AddedOrRemoved());

		protected override bool Filter(GameEntity entity) => entity.isPlayer;

		protected override void Execute(List<GameEntity> entities)
		{
			foreach (GameEntity playerEntity in entities)
			{
				playerEntity.isGodMode = playerEntity.hasTutorialPlayStep;
			}
		}
	}
}
