/*
 * Each player death creates one input entity with the DeadFeedback flag, which other systems can
 * react to.
 */
using System.Collections.Generic;
using Entitas;

namespace Selrolor.MinisRun
{
  // Play player death feedback
  public class PlayerDieFeedbackSystem : ReactiveSystem<GameEntity>
  {
    private readonly InputContext inputContext;

    public PlayerDieFeedbackSystem(Contexts contexts) : base(contexts.game)
    {
      inputContext = contexts.input;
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
      CreateDeadFeedbackTrigger();
    }

    private void CreateDeadFeedbackTrigger()
    {
      // One entity per Execute, however many dead entities were collected.
      InputEntity inputEntity = inputContext.CreateEntity();
      inputEntity.isInput = true;
      inputEntity.isDeadFeedback = true;
    }
  }
}
