/*
 * Each player death creates a game entity flagged PlayGameFailMusic for the music handling to pick
 * up.
 */
using System.Collections.Generic;
using Entitas;

namespace Selrolor.MinisRun
{
  // Create entity which will handle game fail music change
  public class PlayerDieMusicSystem : ReactiveSystem<GameEntity>
  {
    private readonly GameContext gameContext;

    public PlayerDieMusicSystem(Contexts contexts) : base(contexts.game)
    {
      gameContext = contexts.game;
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
    {
      return context.CreateCollector(GameMatcher.Dead);
    }

    protected override bool Filter(GameEntity entity)
    {
      return entity.isPlayer;
    }

    protected override void Execute(List<GameEntity> entities)
    {
      // One marker per Execute, regardless of how many entities were collected.
      var anyEntity = gameContext.CreateEntity();
      anyEntity.isPlayGameFailMusic = true;
    }
  }
}
