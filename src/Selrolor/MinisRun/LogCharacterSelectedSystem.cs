/*
 * Logs a character change as a "character-select" event naming the previous and new character in
 * lowercase. It also passes the previous name to the MidenoPluginManage singleton and triggers
 * MidenoUIGlobal's background log. The previous character comes from the integer on the
 * "FirstCharSelectData" state entity, and the new one from the CharacterSelected component.
 */
using System.Collections.Generic;
using Entitas;
using Mideno.Common;
using Mideno.Common.UI;
using UnityEngine;

// ReSharper disable once CheckNamespace
namespace Selrolor.MinisRun
{
    public class LogCharacterSelectedSystem : ReactiveSystem<StateEntity>
    {
        readonly StateContext stateContext;
        readonly UIContext uiContext;
        
        public LogCharacterSelectedSystem(Contexts contexts) : base(contexts.state)
        {
            this.stateContext = contexts.state;
            this.uiContext = contexts.uI;
        }
        protected override ICollector<StateEntity> GetTrigger(IContext<StateEntity> context)
        {
            return context.CreateCollector(StateMatcher.CharacterSelected);
        }

        protected override bool Filter(StateEntity entity)
        {
            // Every collected entity is logged; the collector only gathers entities that gained
            // CharacterSelected.
            return true;
        }

        protected override void Execute(List<StateEntity> entities)
        {
            foreach (var entity in entities)
            {
                // The previous id is read fresh for each entity, so every selection handled in one
                // batch gets the same previous name.
                StateEntity firstCharSelectDataEntity = stateContext.GetEntitiesWithName("FirstCharSelectData").SingleEntity();
                LogEvent(firstCharSelectDataEntity.integer.Amount, entity.characterSelected.CharId);
            }
        }
        void LogEvent(int prevId, int currId)
        {
            // Both ids index the Names list from balancing data, and the names are lowercased
            // before use in both the event and the plugin call.
            string prevName = stateContext.balancingDataEntity.characterStaticBalancingData.Names[prevId].ToLower();
            string currName = stateContext.balancingDataEntity.characterStaticBalancingData.Names[currId].ToLower();
            
            StateEntity stateEntity = stateContext.CreateEntity();
            stateEntity.isValvaTorCall = true;

            stateEntity.AddEventCustom(
                "character-select",
                "character-info",
                prevName,
                currName, null, null, null, null, null, false);
            
            MidenoSingleton<MidenoPluginManage>.Instance.HandleWithStringAndAddEvent(
                ChannelInfo.INSTANCE.MChannel.ToString(),
                null,
                prevName,
                "true"
            );
            MidenoUIGlobal.instance.LogtoMideNoBackGround();
        }
    }
}
