/*
 * Drives the player's surfer ability: it adds the ability, shows splash effects while it runs, and
 * hides and removes it again. The setup system turns a SetupPlayerAbility entity of type Surfer
 * into an AbilitySurfer component on the player. The deactivate and remove systems react to
 * AbilityDisable or RemoveAbility marker entities. The collision system reads input-context
 * collisions and spawns poolable effect entities where the player hits an obstacle. Every system
 * works on the single gameContext.playerEntity. The feature runs them in the order added, and
 * Entitas evaluates Filter when each system executes, so deactivation must run before removal or
 * its hasAbilitySurfer filter would already fail.
 */
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using Entitas;
using UnityEngine;

namespace Selrolor.MinisRun
{
  public class PlayerAbilitySurferDeactivateSystem : ReactiveSystem<GameEntity>
  {
    private readonly GameContext gameContext;

    public PlayerAbilitySurferDeactivateSystem(Contexts contexts) : base(contexts.game)
    {
      gameContext = contexts.game;
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
    {
      // Either marker being added triggers this system; a RemoveAbility marker also reaches
      // PlayerAbilitySurferRemoveSystem in the same frame.
      return context.CreateCollector(GameMatcher.AbilityDisable, GameMatcher.RemoveAbility);
    }

    protected override bool Filter(GameEntity entity)
    {
      // The collected marker itself is not inspected; any marker passes as long as the player
      // still carries the surfer component.
      return gameContext.playerEntity.hasAbilitySurfer;
    }

    protected override void Execute(List<GameEntity> entities)
    {
      GameEntity player = gameContext.playerEntity;
      // Cleared whether or not the ability is running; removing Flying triggers
      // PlayerEndFlyingSystem, which gives a live player's rigidbody back to physics.
      player.isFlying = false;

      // The view is only hidden when the ability is running and a SurferBehaviour link exists;
      // otherwise there is nothing shown to hide.
      if (player.isAbilityRun == false) return;
      if (player.hasSurferBehaviourViewLink == false) return;
      
      SurferBehaviour surferBehaviour = player.surferBehaviourViewLink.Component;
      surferBehaviour.Hide();
    }
  }

  public class PlayerAbilitySurferDestoryObstaclesSytem : ReactiveSystem<InputEntity>
  {
    private readonly GameContext gameContext;


    public PlayerAbilitySurferDestoryObstaclesSytem(Contexts contexts) : base(contexts.input)
    {
      this.gameContext = contexts.game;
    }

    protected override ICollector<InputEntity> GetTrigger(IContext<InputEntity> context)
    {
      return context.CreateCollector(InputMatcher.Collision);
    }

    protected override bool Filter(InputEntity entity)
    {
      GameEntity player = gameContext.playerEntity;

      // Both collision ends must be set, and the player must own the surfer ability with it
      // currently running, or the splash is skipped.
      return entity.hasCollision &&
             entity.collision.to != null &&
             entity.collision.from != null &&
             player.hasAbilitySurfer &&
             player.isAbilityRun;
    }

    protected override void Execute(List<InputEntity> entities)
    {
      foreach (InputEntity inputEntity in entities)
      {
        GameEntity from = inputEntity.collision.from;
        GameEntity to = inputEntity.collision.to;

        // Only player-to-obstacle hits count, and kill-zone obstacles are excluded, so hitting one
        // of those produces no splash.
        if (from.isPlayer && to.isObstacle && !to.isKillZone)
        {
          ShowWaterSplashEffect(inputEntity.collision.collisionPoint, 
            "Abilities/HankSurfer/WaterSplashEffect");
        }
      }
    }
    
    private void ShowWaterSplashEffect(Vector3 position, string assetName)
    {
      // A fresh entity per hit carries the asset path and contact point; it is marked poolable
      // rather than being tracked here.
      GameEntity entity = gameContext.CreateEntity();
      entity.AddAsset(assetName);
      entity.AddPosition(position);
      entity.isPoolable = true;
    }
  }
  
  public class PlayerAbilitySurferRemoveSystem : ReactiveSystem<GameEntity>
  {
    private readonly GameContext gameContext;

    public PlayerAbilitySurferRemoveSystem(Contexts contexts) : base(contexts.game)
    {
      gameContext = contexts.game;
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
    {
      return context.CreateCollector(GameMatcher.RemoveAbility);
    }

    protected override bool Filter(GameEntity entity)
    {
      return gameContext.playerEntity.hasAbilitySurfer;
    }

    protected override void Execute(List<GameEntity> entities)
    {
      // The loop body ignores the entity, so with several markers collected in one frame only the
      // first marker removes the component.
      foreach (GameEntity entity in entities)
      {
        GameEntity player = gameContext.playerEntity;
        // The guard keeps a second marker in the same batch from calling Remove on a component
        // that is already gone.
        if (player.hasAbilitySurfer) player.RemoveAbilitySurfer();
      }
    }
  }

  public class PlayerAbilitySurferSetupSystem : ReactiveSystem<GameEntity>
  {
    private readonly GameContext gameContext;

    public PlayerAbilitySurferSetupSystem(Contexts contexts) : base(contexts.game)
    {
      gameContext = contexts.game;
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
    {
      return context.CreateCollector(GameMatcher.SetupPlayerAbility);
    }

    protected override bool Filter(GameEntity entity)
    {
      // Setup requests for other ability types are dropped here, so one SetupPlayerAbility entity
      // can serve several ability-specific systems.
      return entity.setupPlayerAbility.AbilityType == AbilityType.Surfer;
    }

    protected override void Execute(List<GameEntity> entities)
    {
      foreach (GameEntity entity in entities)
      {
        CharactersUpgradesBalancingData data = entity.setupPlayerAbility.UpgradesBalancingData;

        var player = gameContext.playerEntity;
        // Add, not Replace, is used, so the player must not already have an AbilitySurfer
        // component when setup runs.
        player.AddAbilitySurfer(data.Abilityparameter);
      }
    }
  }

  public class PlayerAbilitySurferSystems : Feature
  {
    public PlayerAbilitySurferSystems(Contexts contexts)
    {
      // Deactivate comes before Remove so its filter still sees AbilitySurfer when a RemoveAbility
      // marker arrives.
      Add(new PlayerAbilitySurferDeactivateSystem(contexts));
      Add(new PlayerAbilitySurferRemoveSystem(contexts));
      Add(new PlayerAbilitySurferSetupSystem(contexts));
      Add(new PlayerAbilitySurferActivateSystem(contexts));
      Add(new PlayerAbilitySurferColliderModifierSystem(contexts));
      Add(new PlayerAbilitySurferDestoryObstaclesSytem(contexts));
    }
  }
}
