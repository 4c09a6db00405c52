/*
 * Moves every entity holding AbilityShot toward its target each frame at the shot's speed, using
 * scaled Time.deltaTime. A shot counts as arrived when the squared 2D distance drops below 0.3
 * (about 0.55 units) or grows compared with the previous frame, which catches shots that overshoot
 * in one step. Arrival swaps AbilityShot for AbilityShotTargetReached, which also drops the entity
 * from the group.
 */
using UnityEngine;
using Entitas;

namespace Selrolor.MinisRun
{
    public class PlayerAbilityMoveShotSystem : IExecuteSystem
    {
        private readonly GameContext gameContext;
        private readonly IGroup<GameEntity> shotsGroup;

        public PlayerAbilityMoveShotSystem(Contexts contexts)
        {
            gameContext = contexts.game;
            shotsGroup = gameContext.GetGroup(GameMatcher.AbilityShot);
        }

        public void Execute()
        {
            foreach (var entity in shotsGroup.GetEntities())
            {
                // Shots missing a view, a target, or a target view are left untouched this frame
                // and checked again on the next one.
                if (!entity.hasView)
                {
                    continue;
                }

                if (entity.abilityShot.Target == null)
                {
                    continue;
                }

                if (!entity.abilityShot.Target.hasView)
                {
                    continue;
                }

                Vector3 direction =
                    (entity.abilityShot.Target.view.gameObject.transform.position - entity.view.gameObject.transform
                        .position).normalized;

                entity.view.gameObject.transform.Translate(direction * Time.deltaTime * entity.abilityShot.Speed);
                float distance =
                    Vector2.SqrMagnitude(entity.abilityShot.Target.view.gameObject.transform.position -
                                         entity.view.gameObject.transform.position);

                // Example: 0.5 stored last frame and 0.8 now means the shot passed the target, so
                // it counts as reached.
                if (entity.hasAbilityShotDistanceLeft && entity.abilityShotDistanceLeft.Distance < distance)
                {
                    TargetReached(entity);
                    continue;
                }
                else
                {
                    entity.ReplaceAbilityShotDistanceLeft(distance);
                }

                if (distance < 0.3f)
                {
                    TargetReached(entity);
                }
            }
        }

        private void TargetReached(GameEntity e)
        {
            e.AddAbilityShotTargetReached(e.abilityShot.Target);
            e.RemoveAbilityShot();
        }
    }
}
