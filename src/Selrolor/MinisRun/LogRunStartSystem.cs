/*
 * Queues a "started"/"run" event when a new scene loads while the in-game HUD is showing. It
 * reports the mission background with "Bg" removed, the current character's lowercase name, the
 * next run count and the companion name. These values are read from the game and state contexts.
 */
using System.Collections.Generic;
using Entitas;

// ReSharper disable once CheckNamespace
namespace Selrolor.MinisRun
{
    public class LogRunStartSystem : ReactiveSystem<UIEntity>
    {
        readonly UIContext uiContext;
        readonly GameContext gameContext;
        readonly StateContext stateContext;
        
        public LogRunStartSystem(Contexts contexts) : base(contexts.uI)
        {
            this.uiContext = contexts.uI;
            this.gameContext = contexts.game;
            this.stateContext = contexts.state;
        }
        protected override ICollector<UIEntity> GetTrigger(IContext<UIEntity> context)
        {
            return context.CreateCollector(
                UIMatcher.NewSceneLoaded.Added()
                );
        }
        /// <summary>
        /// The check ignores the collected entity and looks at the UI context's single UI entity:
        /// only an IngameHUD screen lets the log through, and scene loads under any other HUD are
        /// skipped.
        /// </summary>
        protected override bool Filter(UIEntity entity)
        {
            return uiContext.uIEntity != null &&
                   uiContext.uIEntity.hasHUD &&
                   uiContext.uIEntity.hUD.hud.Id == ScreenId.IngameHUD;
        }
        /// <summary>
        /// Runs once per batch, whatever number of entities passed the filter.
        /// </summary>
        protected override void Execute(List<UIEntity> entities)
        {
            GameEntity worldEntity = gameContext.worldEntity;
            GameEntity playerEntity = gameContext.playerEntity;
            
            string background = worldEntity.missionData.MissionData.Background.Replace("Bg", string.Empty);
            int currentCharacterId = playerEntity.currentCharacterId.CharId;
            string characterName = stateContext.balancingDataEntity.characterStaticBalancingData.Names[currentCharacterId].ToLower();
            StateEntity endlessCounterEntity = stateContext.GetEntitiesWithName("EndlessRunCount").SingleEntity();
            int prevCounter = endlessCounterEntity.integer.Amount;
            // Like LogGameFinishedSystem, reports the stored count plus one without changing it;
            // e.g. 4 stored gives 5.
            int playCounter = prevCounter + 1;
            // An absent companion entity yields an empty companion name.
            string companion = gameContext.companionEntity != null ? gameContext.companionEntity.companionSelectedName.CompName : string.Empty;
            
            StateEntity newStateEntity = stateContext.CreateEntity();
            newStateEntity.isValvaTorCall = true;

            newStateEntity.AddEventCustom(
                "started",
                "run",
                background,
                characterName,
                playCounter,
                null,
                companion, null, null, false);
        }
    }
}
