/*
 * Reacts to Collision components newly added on input entities where the player touched a
 * collectible not yet Collected, and adds each reward component the item carries. Coins and score
 * go to the world entity, stamina goes to the player entity, and an ability token sets the
 * player's AbilityTriggered flag for the ability systems to pick up. Marking the item Collected
 * and Destroyed in the same pass means Filter rejects any collision with it in a later frame.
 */
using System.Collections.Generic;
using Entitas;

namespace Selrolor.MinisRun
{
    /// <summary>
    /// A collectible the player touches is collected: its coins, score and stamina go to the world
    /// and the player, an ability token triggers the player's ability, and it leaves the level.
    /// </summary>
    public class PlayerCollectSystem : ReactiveSystem<InputEntity>
    {
        private readonly GameContext gameContext;

        public PlayerCollectSystem(Contexts contexts) : base(contexts.input)
        {
            gameContext = contexts.game;
        }

        protected override ICollector<InputEntity> GetTrigger(IContext<InputEntity> context) =>
            context.CreateCollector(InputMatcher.Collision.Added());

        /// <summary>
        /// Collisions with a missing side are dropped here, so Execute can use both ends without
        /// null checks.
        /// </summary>
        protected override bool Filter(InputEntity entity) =>
            entity.hasCollision &&
            entity.collision.from != null &&
            entity.collision.to != null &&
            entity.collision.from.isPlayer &&
            entity.collision.to.isCollectible &&
            !entity.collision.to.isCollected;

        protected override void Execute(List<InputEntity> entities)
        {
            GameEntity world = gameContext.worldEntity;
            foreach (InputEntity e in entities)
            {
                GameEntity player = e.collision.from;
                GameEntity collectible = e.collision.to;

                // Each reward is added only if the item has that component; for example, a coin
                // item worth 5 with world coins at 120 leaves 125. Stamina is summed with no cap
                // here.
                if (collectible.hasCollectibleCoin)
                    world.ReplaceCoins(world.coins.Value + collectible.collectibleCoin.Value);
                if (collectible.hasCollectibleScore)
                    world.ReplaceScore(world.score.Value + collectible.collectibleScore.Value);
                if (collectible.hasCollectibleStamina)
                    player.ReplaceStamina(player.stamina.Value + collectible.collectibleStamina.Value);
                if (collectible.isCollectibleAbility)
                    player.isAbilityTriggered = true;

                // Collected is the flag Filter checks; Destroyed takes the item out of the level.
                collectible.isCollected = true;
                collectible.isDestroyed = true;
            }
        }
    }
}
