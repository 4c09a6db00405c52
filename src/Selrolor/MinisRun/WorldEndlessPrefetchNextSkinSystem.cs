/*
 * At the initial stage of an endless run, chooses the next land skin ahead of time, preferring one
 * not used yet. It records the choice as used and adds it as the selected new skin, which triggers
 * the asynchronous load system.
 */
using Entitas;
using System.Collections.Generic;
using UnityEngine;

namespace Selrolor.MinisRun
{
    public class WorldEndlessPrefetchNextSkinSystem : ReactiveSystem<GameEntity>
    {
        readonly StateContext stateContext;

        public WorldEndlessPrefetchNextSkinSystem(Contexts contexts) : base(contexts.game)
        {
            stateContext = contexts.state;
        }

        protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
        {
            return context.CreateCollector(GameMatcher.EndlessCurrentStage);
        }

        protected override bool Filter(GameEntity entity)
        {
            return entity.hasEndlessCurrentStage && entity.isEndlessInitial;
        }

        protected override void Execute(List<GameEntity> entities)
        {
            foreach (var en in entities)
            {
                // Needs endlessSkinsAlreadyUsed to exist already; the init-skin system adds that
                // component on the same trigger.
                var skinsUsed = en.endlessSkinsAlreadyUsed.skinsAlreadyUsed;
                var skinsAvailable = EndlessHelper.GetAvailableLands();
                var chosenSkin = EndlessHelper.GetSkinWithoutRepetitionIfPossible(skinsUsed, skinsAvailable);

                EndlessHelper.UpdateAlreadyUsedSkinsListIfPossible(skinsUsed, chosenSkin);

                // This uses Add, not Replace, so the entity must not already hold a selected new
                // skin.
                en.AddEndlessSelectedNewSkin(chosenSkin);
            }
        }

        int GetStageUnlocked(GameEntity e)
        {
            int currentStageId = e.endlessCurrentStage.StageId + 2;
            var stageUnlockedEntity = stateContext.GetEntitiesWithName("StageUnlocked").SingleEntity();

            if (stageUnlockedEntity == null)
                return currentStageId;

            var unlockedStageData = stageUnlockedEntity.integer.Amount;

            return Mathf.Max(currentStageId, unlockedStageData);
        }
    }
}
