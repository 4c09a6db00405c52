/*
 * On player death, a state-context entity is created that requests a character sound for the
 * current character id. The sound kind depends on whether the player is below the screen.
 */
using System.Collections.Generic;
using Entitas;

namespace Selrolor.MinisRun
{
  // Play player death sound
  public class PlayerDieSFXSystem : ReactiveSystem<GameEntity>
  {
    private readonly GameContext gameContext;
    private readonly StateContext stateContext;

    public PlayerDieSFXSystem(Contexts contexts) : base(contexts.game)
    {
      gameContext = contexts.game;
      stateContext = contexts.state;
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
      PlayDieSound();
    }

    private void PlayDieSound()
    {
      // The id comes from the player's current character, so each character can have its own death
      // sound.
      int charId = gameContext.playerEntity.currentCharacterId.CharId;
      // A player below the screen plays the fall sound.
      CharacterSoundType soundType = gameContext.playerEntity.isUnderTheScreen
        ? CharacterSoundType.DieFromFall
        : CharacterSoundType.DieFromObstacle;

      // A new state entity carries the request; this system does not play the sound itself.
      var transactionEntity = stateContext.CreateEntity();
      transactionEntity.AddPlayCharacterSoundEffect(charId, soundType);
    }
  }
}
