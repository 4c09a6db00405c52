/*
 * When the current stage data changes, narrows the stage's parts to those usable with the current
 * land and stores them as the available stage parts. Parts with no skins are generic. Parts that
 * list the current land are skin-specific and enter the result twice. Parts tied only to other
 * lands are dropped.
 */
using Entitas;
using System.Collections.Generic;

namespace Selrolor.MinisRun
{
    public class WorldEndlessGetAvailablePartsSystem : ReactiveSystem<GameEntity>
    {
        readonly GameContext gameContext;

        List<EndlessStagePartData> skinSpecificParts = new List<EndlessStagePartData>();
        List<EndlessStagePartData> genericParts = new List<EndlessStagePartData>();
        List<EndlessStagePartData> availableSkins = new List<EndlessStagePartData>();

        LandsSettingsSO landSettings;

        public WorldEndlessGetAvailablePartsSystem(Contexts contexts) : base(contexts.game)
        {
            gameContext = contexts.game;
            landSettings = SettingsService.GetSetting<LandsSettingsSO>();
        }

        protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
        {
            return context.CreateCollector(GameMatcher.EndlessCurrentStageData);
        }

        protected override bool Filter(GameEntity entity)
        {
            return entity.hasEndlessCurrentStageData;
        }

        protected override void Execute(List<GameEntity> entities)
        {
            var worldEntity = gameContext.worldEntity;

            var dataStage = worldEntity.endlessCurrentStageData.Data;

            var availableParts = GetAvailableParts(dataStage.Parts);

            worldEntity.ReplaceEndlessAvailableStageParts(availableParts);
        }

        List<EndlessStagePartData> GetAvailableParts(List<EndlessStagePartData> partsToUse)
        {
            var worldEntity = gameContext.worldEntity;

            // A selected new skin takes priority; otherwise the mission background string is
            // parsed as a Land name, and Enum.Parse throws if it is not one.
            var currentLand = worldEntity.hasEndlessSelectedNewSkin ? worldEntity.endlessSelectedNewSkin.SelectedSkin : (Land)System.Enum.Parse(typeof(Land), worldEntity.missionData.MissionData.Background);

            skinSpecificParts.Clear();
            genericParts.Clear();
            availableSkins.Clear();

            for (int i = 0; i < partsToUse.Count; i++)
            {
                if (partsToUse[i].Skins.Count == 0)
                {
                    genericParts.Add(partsToUse[i]);
                }
                else if (partsToUse[i].Skins.Contains(currentLand))
                {
                    skinSpecificParts.Add(partsToUse[i]);
                }
            }

            // Because the skin-specific parts are added twice, they appear twice as often as
            // generic ones in the list that random picks draw from. Example: A (no skins), B
            // (City) and C (Forest) with land City give B, B, A.
            availableSkins.AddRange(skinSpecificParts);
            availableSkins.AddRange(skinSpecificParts);
            availableSkins.AddRange(genericParts);

            // The same list object is returned on every call and cleared at the start of the next,
            // so the stored component shares it with this system.
            return availableSkins;
        }
    }
}
