/*
 * Keeps the player's Spine animation wired to smoke effects while the agent ability runs. On
 * AbilityTriggered it subscribes a handler to the skeleton's animation events, and on
 * AbilityDisable it unsubscribes it. The handler spawns a pooled smoke effect near the player for
 * each "smoke" event.
 */
using System.Collections.Generic;
using Entitas;
using Spine;
using Spine.Unity;
using UnityEngine;

namespace Selrolor.MinisRun
{
    public class PlayerAbilityAgentCreateSmokeSystem : ReactiveSystem<GameEntity>
    {
        private readonly GameContext gameContext;

        public PlayerAbilityAgentCreateSmokeSystem(Contexts contexts) : base(contexts.game)
        {
            gameContext = contexts.game;
        }

        protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
        {
            return context.CreateCollector(GameMatcher.AbilityTriggered.Added(), GameMatcher.AbilityDisable.Added());
        }

        protected override bool Filter(GameEntity entity)
        {
            return gameContext.playerEntity.hasAbilityAgent;
        }

        protected override void Execute(List<GameEntity> entities)
        {
            GameEntity player = gameContext.playerEntity;
            // Without a skeleton link there is no animation state to hook, so the whole batch is
            // skipped.
            if (!player.hasSkeletonAnimationViewLink)
            {
                return;
            }

            foreach (var entityPlayer in entities)
            {
                if (entityPlayer.isAbilityDisable)
                {
                    UnsubscribeEvent();
                }
                else
                {
                    // Removing the handler first leaves exactly one subscription even if the
                    // ability triggers again. Removing a delegate that was never added is a no-op
                    // in C#.
                    UnsubscribeEvent();
                    SubscribeEvent();
                }
            }
        }

        private void AddSmokeEffect(TrackEntry trackEntry, Spine.Event e)
        {
            if (e.Data.Name != "smoke")
            {
                return;
            }

            GameEntity player = gameContext.playerEntity;

            // The handler stays subscribed until a disable marker arrives, so it checks again that
            // the agent is still on the player.
            if (!player.hasAbilityAgent)
            {
                return;
            }

            GameEntity smokeEntity = gameContext.CreateEntity();
            smokeEntity.AddAsset("AgentSmokeEffect");
            // The smoke is placed 1.8 along x and 0.8 along y from the player's current position.
            smokeEntity.AddPosition(player.view.gameObject.transform.position + new Vector3(1.8f, 0.8f, 0));
            smokeEntity.isPoolable = true;
        }

        private void SubscribeEvent()
        {
            GameEntity player = gameContext.playerEntity;
            player.skeletonAnimationViewLink.Component.AnimationState.Event += AddSmokeEffect;
        }

        private void UnsubscribeEvent()
        {
            GameEntity player = gameContext.playerEntity;
            player.skeletonAnimationViewLink.Component.AnimationState.Event -= AddSmokeEffect;
        }
    }
}
