/*
 * For each Landing input, it spawns a particle entity at the player's position plus the configured
 * offset. The particle is scaled larger while the player has SizeIncreased. The new entity is made
 * poolable, so the pooling view system gives it a GameObject.
 */
using Entitas;
using System.Collections.Generic;

namespace Selrolor.MinisRun
{
    public class PlayerLandingParticlesSystem : ReactiveSystem<InputEntity>
    {
        private readonly GameContext gameContext;

        public PlayerLandingParticlesSystem(Contexts contexts) : base(contexts.input)
        {
            gameContext = contexts.game;
        }

        protected override bool Filter(InputEntity entity)
        {
            return entity.isLanding;
        }

        protected override ICollector<InputEntity> GetTrigger(IContext<InputEntity> context)
        {
            return context.CreateCollector(InputMatcher.Landing);
        }

        protected override void Execute(List<InputEntity> entities)
        {
            foreach (InputEntity e in entities)
            {
                GameEntity playerEntity = gameContext.playerEntity;
                // Players without JumpParticles spawn nothing. The player's view is read next, so
                // a player with JumpParticles is expected to have a view.
                if (e.isLanding && playerEntity.hasJumpParticles)
                {
                    var particlePos = playerEntity.view.gameObject.transform.position;
                    particlePos += playerEntity.jumpParticles.offset;

                    GameEntity particleEntity = gameContext.CreateEntity();
                    particleEntity.AddAsset(playerEntity.jumpParticles.particleName);
                    // The giant or normal value is applied evenly on all three axes.
                    particleEntity.AddInitialSpawnScale(
                        playerEntity.hasSizeIncreased ?
                        new UnityEngine.Vector3(playerEntity.jumpParticles.gaintScale, playerEntity.jumpParticles.gaintScale, playerEntity.jumpParticles.gaintScale) :
                        new UnityEngine.Vector3(playerEntity.jumpParticles.normalScale, playerEntity.jumpParticles.normalScale, playerEntity.jumpParticles.normalScale)
                        );
                    particleEntity.AddPosition(particlePos);
                    particleEntity.isMovable = true;
                    // Poolable is set last because the pooling system collects only when Poolable
                    // is added and filters on Asset. Asset, scale and position must already be
                    // there.
                    particleEntity.isPoolable = true;
                }
            }
        }
    }
}
