/*
 * Turns a trophy-level unlock into a "world-unlock" event for the land tied to that level. The
 * level from TrophyProgressionUnlockedLevel keys the trophy levels map in balancing data. Its LAND
 * value is then named with "Bg" stripped, as in LogLandSelectSystem.
 */
using System.Collections.Generic;
using Entitas;

// ReSharper disable once CheckNamespace
namespace Selrolor.MinisRun
{
    public class LogLandUnlockSystem : ReactiveSystem<StateEntity>
    {
        readonly StateContext stateContext;
        readonly UIContext uiContext;
        
        public LogLandUnlockSystem(Contexts contexts) : base(contexts.state)
        {
            this.stateContext = contexts.state;
            this.uiContext = contexts.uI;
        }

        protected override ICollector<StateEntity> GetTrigger(IContext<StateEntity> context)
        {
            return context.CreateCollector(StateMatcher.TrophyProgressionUnlockedLevel);
        }

        protected override bool Filter(StateEntity entity)
        {
            return true;
        }

        protected override void Execute(List<StateEntity> entities)
        {
            foreach (StateEntity entity in entities)
            {
                // The level is used as a Map key directly, so each unlocked level needs an entry
                // in the trophy levels data.
                Land unlockedLand = stateContext.balancingDataEntity.trophyLevelsBalancingData
                    .Map[entity.trophyProgressionUnlockedLevel.Level]
                    .LAND;

                SendEvent(unlockedLand);
            }
        }

        void SendEvent(Land land)
        {
            // Every occurrence of "Bg" is removed from the enum name before sending.
            string landName = land.ToString().Replace("Bg", string.Empty);
            
            StateEntity stateEntity = stateContext.CreateEntity();
            stateEntity.isValvaTorCall = true;

            stateEntity.AddEventCustom(
                "world-unlock",
                "world-info",
                null,
                landName, null, null, null, null, null, false);
        }
    }
}
