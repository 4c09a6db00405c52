/*
 * Listens on the UI context for UICompanionUnlocked and queues a "companion-unlock" event in the
 * state context, flagged isValvaTorCall, carrying the lowercase companion name.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;

// ReSharper disable once CheckNamespace
namespace Selrolor.MinisRun
{
    public class LogCompanionUnlockSystem : ReactiveSystem<UIEntity>
    {
        readonly StateContext stateContext;
        readonly UIContext uiContext;
        
        public LogCompanionUnlockSystem(Contexts contexts) : base(contexts.uI)
        {
            this.stateContext = contexts.state;
            this.uiContext = contexts.uI;
        }
        protected override ICollector<UIEntity> GetTrigger(IContext<UIEntity> context)
        {
            // Each UI entity that gains UICompanionUnlocked is collected and, since Filter passes
            // all, logged once.
            return context.CreateCollector(UIMatcher.UICompanionUnlocked);
        }

        protected override bool Filter(UIEntity entity)
        {
            return true;
        }

        protected override void Execute(List<UIEntity> entities)
        {
            foreach (var entity in entities)
            {
                LogEvent(entity.uICompanionUnlocked.CompId);
            }
        }
        
        void LogEvent(int id)
        {
            // The id indexes the companion Names list from balancing data.
            string compName = stateContext.balancingDataEntity.companionsStaticBalancingData.Names[id].ToLower();
            
            StateEntity stateEntity = stateContext.CreateEntity();
            stateEntity.isValvaTorCall = true;

            // No previous companion is involved, so the third argument is null.
            stateEntity.AddEventCustom(
                "companion-unlock",
                "companion-info",
                null,
                compName, null, null, null, null, null, false);
        }
    }
}
