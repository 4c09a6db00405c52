/*
 * Listens on the UI context for UICharacterUnlocked and queues a "character-unlock" event in the
 * state context, flagged isValvaTorCall, carrying the unlocked character's lowercase name.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;

// ReSharper disable once CheckNamespace
namespace Selrolor.MinisRun
{
    public class LogCharacterUnlockSystem : ReactiveSystem<UIEntity>
    {
        readonly StateContext stateContext;
        readonly UIContext uiContext;
        
        public LogCharacterUnlockSystem(Contexts contexts) : base(contexts.uI)
        {
            this.stateContext = contexts.state;
            this.uiContext = contexts.uI;
        }
        protected override ICollector<UIEntity> GetTrigger(IContext<UIEntity> context)
        {
            // Collects UI entities that gain UICharacterUnlocked; Filter accepts all of them, so
            // each is logged once.
            return context.CreateCollector(UIMatcher.UICharacterUnlocked);
        }

        protected override bool Filter(UIEntity entity)
        {
            return true;
        }

        protected override void Execute(List<UIEntity> entities)
        {
            foreach (var entity in entities)
            {
                LogEvent(entity.uICharacterUnlocked.CharId);
            }
        }
        
        void LogEvent(int charId)
        {
            // The id indexes the state context's character Names list, so the event carries a name
            // rather than a number.
            string charName = stateContext.balancingDataEntity.characterStaticBalancingData.Names[charId].ToLower();
            
            
            StateEntity stateEntity = stateContext.CreateEntity();
            stateEntity.isValvaTorCall = true;

            // The previous-value slot stays null because an unlock has no prior character.
            stateEntity.AddEventCustom(
                "character-unlock",
                "character-info",
                null,
                charName, null, null, null, null, null, false);
        }
    }
}
