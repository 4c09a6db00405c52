/*
 * Watches the game context for coins components being added or removed. It pushes the world
 * entity's coin count, not the changed entity's, to the listener group fetched once in the
 * constructor.
 */
using Entitas;

namespace Selrolor.MinisRun
{
    /// <summary>
    /// Sends the world's coins to every coin listener of the run when any entity gains or loses a
    /// coins component.
    /// </summary>
    public class RefreshCoinsSystem : ReactiveSystem<GameEntity>
    {
        private readonly GameContext gameContext;
        private readonly IGroup<GameEntity> coinsListeners;

        public RefreshCoinsSystem(Contexts contexts) : base(contexts.game)
        {
            gameContext = contexts.game;
            coinsListeners = gameContext.GetGroup(GameMatcher.CoinsListener);
        }

        protected override bool Filter(GameEntity entity)
        {
            // Entities whose coins were removed fail this check, so a removal alone notifies no
            // one.
            return entity.hasCoins;
        }

        protected override void Execute(System.Collections.Generic.List<GameEntity> entities)
        {
            // Read once per batch, so several changes in one frame give each listener a single
            // call with the final value.
            int worldEntityCoins = gameContext.worldEntity.coins.Value;

            foreach (var e in coinsListeners.GetEntities())
            {
                e.coinsListener.listener.CoinsChanged(worldEntityCoins);
            }
        }

        protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
        {
            return context.CreateCollector(GameMatcher.Coins.AddedOrRemoved());
        }
    }
}
