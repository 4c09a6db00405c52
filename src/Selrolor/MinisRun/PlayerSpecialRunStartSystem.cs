/*
 * Recomputes the player's SpecialRun flag whenever any power-up component is added to or removed
 * from the player. It also recomputes when AbilityRun ends. The flag is true while at least one of
 * the five power-ups is present.
 */
using Entitas;

namespace Selrolor.MinisRun
{
    public class PlayerSpecialRunStartSystem : ReactiveSystem<GameEntity>
    {
        private readonly GameContext gameContext;

        public PlayerSpecialRunStartSystem(Contexts contexts) : base(contexts.game)
        {
            gameContext = contexts.game;
        }

        protected override bool Filter(GameEntity entity)
        {
            // Changes made during an ability run are ignored. Collecting AbilityRun removal makes
            // sure the flag is rebuilt once the run ends and this check passes again.
            return entity.isPlayer && !entity.isAbilityRun;
        }

        protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
        {
            return context.CreateCollector(
                GameMatcher.SizeIncreased.AddedOrRemoved(),
                GameMatcher.Magnetized.AddedOrRemoved(),
                GameMatcher.ScoreMultiplier.AddedOrRemoved(),
                GameMatcher.UpgradeScore.AddedOrRemoved(),
                GameMatcher.SpeedUp.AddedOrRemoved(),
                GameMatcher.AbilityRun.Removed()
                );
        }

        protected override void Execute(System.Collections.Generic.List<GameEntity> entities)
        {
            GameEntity playerEntity = gameContext.playerEntity;
            // The generated flag setter only adds or removes the component when the value changes.
            // Setting the same value does not re-trigger the special-run animation system.
            playerEntity.isSpecialRun = playerEntity.hasSizeIncreased ||
                playerEntity.hasScoreMultiplier || playerEntity.hasMagnetized ||
                playerEntity.hasUpgradeScore || playerEntity.hasSpeedUp;
        }
    }
}
