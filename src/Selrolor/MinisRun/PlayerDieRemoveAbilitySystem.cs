/*
 * Player death is turned into a RemoveAbility marker entity, which the surfer deactivate and
 * remove systems react to.
 */
using System.Collections.Generic;
using Entitas;

namespace Selrolor.MinisRun
{
  // Create entity which will remove player ability if it exists
  public class PlayerDieRemoveAbilitySystem : ReactiveSystem<GameEntity>
  {
    private readonly GameContext gameContext;

    public PlayerDieRemoveAbilitySystem(Contexts contexts) : base(contexts.game)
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
      // A single marker per Execute is enough, because the ability systems read the player
      // directly, not the marker.
      var anyEntity = gameContext.CreateEntity();
      anyEntity.isRemoveAbility = true;
    }
  } // PlayerDieRemoveAbilitySystem
} // Selrolor.MinisRun
