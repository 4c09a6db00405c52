/*
 * On each next-stage change, picks the land skin for the coming stage from the entity's available
 * skins, avoiding repeats where the helper can. It updates the used-skins list and replaces the
 * selected new skin, which triggers the load system.
 */
using Entitas;
using System.Collections.Generic;
using UnityEngine;

namespace Selrolor.MinisRun
{
    public class WorldEndlessSelectNewSkinSystem : ReactiveSystem<GameEntity>
    {
        public WorldEndlessSelectNewSkinSystem(Contexts contexts) : base(contexts.game)
        { }

        protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
        {
            return context.CreateCollector(GameMatcher.EndlessNextStage);
        }

        protected override bool Filter(GameEntity entity)
        {
            // Skips stage 1 and any entity still holding a loaded skin that has not been applied;
            // the set-new-skin system removes that component when it applies the skin, which
            // allows a new pick.
            return entity.hasEndlessCurrentStage && entity.endlessCurrentStage.StageId != 1 && entity.hasEndlessAvailableSkins && !entity.hasEndlessNewSkinLoaded;
        }

        protected override void Execute(List<GameEntity> entities)
        {
            foreach (var en in entities)
            {
                var skinsUsed = en.endlessSkinsAlreadyUsed.skinsAlreadyUsed;
                var skinsAvailable = en.endlessAvailableSkins.AvailableSkins;
                var chosenSkin = EndlessHelper.GetSkinWithoutRepetitionIfPossible(skinsUsed, skinsAvailable);

                EndlessHelper.UpdateAlreadyUsedSkinsListIfPossible(skinsUsed, chosenSkin);

                en.ReplaceEndlessSelectedNewSkin(chosenSkin);
            }
        }
    }
}
