/*
 * Turns a new shot toward its target once, when AbilityShot is added to an entity flagged
 * isAbilityLookAtTarget, by rotating it around the z axis to the angle of the direction vector.
 * Later frames do not re-aim it, and both the shot and its target need a view at that moment.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;

namespace Selrolor.MinisRun
{
    public class PlayerAbilityRotateShotSystem : ReactiveSystem<GameEntity>
    {
        private readonly GameContext gameContext;

        public PlayerAbilityRotateShotSystem(Contexts contexts) : base(contexts.game)
        {
            gameContext = contexts.game;
        }

        protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
        {
            return context.CreateCollector(GameMatcher.AbilityShot.Added());
        }

        protected override bool Filter(GameEntity entity)
        {
            GameEntity playerEntity = gameContext.playerEntity;
            return entity.isAbilityLookAtTarget && playerEntity.hasAbilityShooting && !playerEntity.isDead;
        }

        protected override void Execute(List<GameEntity> entities)
        {
            foreach (var entity in entities)
            {
                Vector3 direction =
                    (entity.abilityShot.Target.view.gameObject.transform.position -
                     entity.view.gameObject.transform.position).normalized;
                // Example: a direction of (0, 1) gives Atan2 = π/2, or 90°, which points the
                // shot's local x axis straight up.
                float angle = Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg;
                entity.view.gameObject.transform.rotation = Quaternion.AngleAxis(angle, Vector3.forward);
            }
        }
    }
}
