/*
 * Attaches the player to a moving restable platform when it lands. Whenever Grounded is added to
 * the player, the system checks the ground it landed on. If that ground is an entity with a
 * RestableArea whose MoveVector is non-zero, the player gets a Resting component pointing at it.
 * RestableAreaMoveSystem then moves the platform and removes Resting.
 */
using Entitas;
using System.Collections.Generic;
using UnityEngine;

namespace Selrolor.MinisRun
{
    public class RestableAreaHitSystem : ReactiveSystem<GameEntity>
    {
        public RestableAreaHitSystem(Contexts contexts) : base(contexts.game)
        {
        }

        protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
        {
            return context.CreateCollector(
                GameMatcher.Grounded.Added()
            );
        }

        protected override bool Filter(GameEntity entity)
        {
            return entity.isPlayer;
        }

        protected override void Execute(List<GameEntity> entities)
        {
            foreach (GameEntity entity in entities)
            {
                // Grounded and View are checked again because they may be gone by execution time;
                // a player already resting keeps its current platform.
                if (entity.hasGrounded && entity.hasView)
                {
                    GameEntity restableArea = (entity.grounded.ground as GameEntity);
                    if (restableArea.hasRestableArea && restableArea.restableArea.MoveVector != Vector2.zero
                        && !entity.hasResting)
                    {
                        entity.AddResting(restableArea);
                    }
                }
            }
        }
    }
}
