/*
 * At run end, queues one "run"/"gc" coins event. It carries the coins gained in the run, the
 * stored Coins amount plus those coins, and whether the last scene was "ingame".
 */
using System.Collections.Generic;
using Entitas;

// ReSharper disable once CheckNamespace
namespace Selrolor.MinisRun
{
    public class LogMissionEndSystem : ReactiveSystem<InputEntity>
    {
        readonly GameContext gameContext;
        readonly StateContext stateContext;

        public LogMissionEndSystem(Contexts contexts) : base(contexts.input)
        {
            this.gameContext = contexts.game;
            this.stateContext = contexts.state;
        }
        protected override ICollector<InputEntity> GetTrigger(IContext<InputEntity> context)
        {
            return context.CreateCollector(
                InputMatcher.LevelEndAnimationFinished.Added(),
                InputMatcher.PlayerLost.Added());
        }
        protected override bool Filter(InputEntity entity)
        {
            return true;
        }

        
        /// <summary>
        /// Runs once per batch regardless of how many trigger entities arrived, so a run end yields
        /// one event.
        /// </summary>
        protected override void Execute(List<InputEntity> entities)
        {
            StateEntity newStateEntity = stateContext.CreateEntity();
            newStateEntity.isValvaTorCall = true;
        
            StateEntity coinsEntity = stateContext.GetEntitiesWithName("Coins").SingleEntity();
            int coinsGained = gameContext.worldEntity.coins.Value;
            // The stored total is not updated here; e.g. stored 1200 and 85 gained report 1285.
            int totalCoins = coinsEntity.integer.Amount + coinsGained;
            
            StateEntity lastSceneEntity = stateContext.GetEntitiesWithName("LastScene").SingleEntity();
            // Any LastScene value other than exactly "ingame" reports "new".
            string result = lastSceneEntity.stringData.Value == "ingame" ? "end-run" : "new";
            
            newStateEntity.AddEventCustom(
                "run",
                "gc",
                "coins",
                null,
                coinsGained,
                totalCoins,
                result, null, null, false);
        }
    }
}
