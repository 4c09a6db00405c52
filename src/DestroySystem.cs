using Entitas;
using System.Collections.Generic;

/// <summary>
/// Destroys game entities flagged Destroyed, the game counterpart of StateDestroySystem. Ones
/// already disabled are skipped so Destroy is not called twice.
/// </summary>
public class DestroySystem : ReactiveSystem<GameEntity>
{
	public DestroySystem(Contexts contexts) : base(contexts.game)
	{
	}

	protected override ICollector<GameEntity> GetTrigger(Entitas.IContext<GameEntity> context)
	{
		return context.CreateCollector(GameMatcher.Destroyed);
	}

	protected override bool Filter(GameEntity entity)
	{
		return true;
	}

	protected override void Execute(List<GameEntity> entities)
	{
		foreach (var e in entities)
		{
			if (e.isEnabled)
			{
				e.Destroy();
			}
		}
	}
}
