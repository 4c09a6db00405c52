/*
 * Logs a companion change as a "companion-select" event with the previous and new companion names
 * in lowercase. The previous id is the integer on the "CompSelectData" state entity, and the new
 * one comes from CompanionSelected. Both are looked up in the companion Names list from balancing
 * data.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;

// ReSharper disable once CheckNamespace
namespace Selrolor.MinisRun
{
    public class LogCompanionSelectedSystem : ReactiveSystem<StateEntity>
    {
        readonly StateContext stateContext;

        public LogCompanionSelectedSystem(Contexts contexts) : base(contexts.state)
        {
            this.stateContext = contexts.state;
        }
        protected override ICollector<StateEntity> GetTrigger(IContext<StateEntity> context)
        {
            return context.CreateCollector(StateMatcher.CompanionSelected);
        }

        protected override bool Filter(StateEntity entity)
        {
            return true;
        }

        protected override void Execute(List<StateEntity> entities)
        {
            foreach (var entity in entities)
            {
                // Read per entity, so all selections handled in one batch report the same previous
                // id.
                StateEntity compSelectDataEntity = stateContext.GetEntitiesWithName("CompSelectData").SingleEntity();
                
                LogEvent(compSelectDataEntity.integer.Amount, entity.companionSelected.CompId);
            }
        }

        void LogEvent(int prevId, int currId)
        {
            var names = stateContext.balancingDataEntity.companionsStaticBalancingData.Names;
            // Any previous id outside the list falls back to an empty name; e.g. with three names,
            // -1 or 3 give an empty string, while 2 gives names[2] lowercased.
            string prevName = prevId >= 0 && prevId < names.Count
                ? names[prevId].ToLower() //previous one can be -1 which means none
                : string.Empty;
            
            // The new id has no such fallback and indexes Names directly.
            string currName = names[currId].ToLower();
            
            StateEntity stateEntity = stateContext.CreateEntity();
            stateEntity.isValvaTorCall = true;

            stateEntity.AddEventCustom(
                "companion-select",
                "companion-info",
                prevName,
                currName, null, null, null, null, null, false);
        }
    }
}
