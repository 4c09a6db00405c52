/*
 * Applies the background skin whenever the current stage is set. The tunnel stage (id -1) switches
 * to the tunnel land, using layers held on the world entity, and first asks for the old skin to be
 * destroyed; none of this happens if the tunnel skin is already on. Other stages apply a skin
 * already loaded in the background if there is one, or else load the selected skin synchronously.
 * Neither happens when the previous stage was 1.
 */
using Entitas;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Selrolor.MinisRun
{
    public class WorldEndlessSetNewSkinSystem : ReactiveSystem<GameEntity>
    {
        readonly GameContext gameContext;
        readonly InputContext inputContext;

        public WorldEndlessSetNewSkinSystem(Contexts contexts) : base(contexts.game)
        {
            gameContext = contexts.game;
            inputContext = contexts.input;
        }

        protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
        {
            return context.CreateCollector(GameMatcher.EndlessCurrentStage.Added());
        }

        protected override bool Filter(GameEntity entity)
        {
            return entity.hasEndlessCurrentStage;
        }

        protected override void Execute(List<GameEntity> entities)
        {
            var worldEntity = gameContext.worldEntity;
            var stage = worldEntity.endlessCurrentStage.StageId;

            if (stage.Equals(-1))
            {
                var skinLand = Land.TunnelBg; 

                var noSkin = !worldEntity.hasNewWorldSkin;
                // Compares the world suffix with the tunnel land's skin name, so the swap and the
                // destroy input happen only when the tunnel skin is not already the current one.
                var differentLand = !worldEntity.hasNewWorldSkin || !worldEntity.newWorldSkin.WorldSuffix.Equals(SettingsService.GetSetting<LandsSettingsSO>().Settings[skinLand].skinName);

                if (noSkin || differentLand)
                {
                    // The destroy input is created before OverrideSkin replaces newWorldSkin, so
                    // it still reads the outgoing skin name.
                    CreateRemoveOldSkinInput();
                    OverrideSkin(skinLand, worldEntity.endlessTunnelSkin.BackLayer, worldEntity.endlessTunnelSkin.MiddleLayer, worldEntity.endlessTunnelSkin.FrontLayer);
                }
            }
            else
            {
                if (worldEntity.hasEndlessNewSkinLoaded && worldEntity.endlessPrevStage.StageId != 1)
                {
                    var chosenSkin = worldEntity.endlessNewSkinLoaded;
                    OverrideSkin(chosenSkin.Skin, chosenSkin.BackLayer, chosenSkin.MiddleLayer, chosenSkin.FrontLayer);
                    // Removing the cached skin lets the select-new-skin system, which skips
                    // entities that still have one, choose the next skin.
                    worldEntity.RemoveEndlessNewSkinLoaded();
                }
                else if (worldEntity.hasEndlessSelectedNewSkin && worldEntity.endlessPrevStage.StageId != 1)
                {
                    var chosenSkin = worldEntity.endlessSelectedNewSkin;
                    // Used when no loaded skin is cached; Resources.Load blocks this frame until
                    // the asset is read.
                    LoadNewSkin(chosenSkin.SelectedSkin);
                }
            }
        }

        void OverrideSkin(Land chosenSkin, Transform backLayer, Transform middleLayer, Transform frontLayer)
        {
            var settings = SettingsService.GetSetting<LandsSettingsSO>().Settings[chosenSkin];

            // NewWorldSkin takes the layers in front, middle, back order, unlike the back-first
            // order used by the other calls here.
            gameContext.worldEntity.ReplaceNewWorldSkin(settings.skinName, settings.backgroundName, frontLayer, middleLayer, backLayer);
            // The layers are aligned to the x of the first enabled platform in the world, so at
            // least one must exist or First throws.
            gameContext.ingameBgEntity.ingameBg.Bg.ReplaceLayers(backLayer, middleLayer, frontLayer, gameContext.worldEntity.world.levelElements.First(data => data.Platform.IsEnabled).Position.x);
        }

        void LoadNewSkin(Land chosenSkin)
        {
            var bgAsset = SettingsService.GetSetting<LandsSettingsSO>().Settings[chosenSkin].backgroundName;
            var backgroundSkin = Resources.Load<LandSkinSettingsSO>("SO/Lands/" + bgAsset);
            OverrideSkin(chosenSkin, backgroundSkin.BackLayer, backgroundSkin.MiddleLayer, backgroundSkin.FrontLayer);
        }

        void CreateRemoveOldSkinInput()
        {
            var worldEntity = gameContext.worldEntity;
            // Uses the last applied skin name if there is one, otherwise the mission's starting
            // skin.
            var oldSkin = worldEntity.hasNewWorldSkin ? worldEntity.newWorldSkin.WorldSuffix : worldEntity.missionData.MissionData.Worldskin;
            var input = inputContext.CreateEntity();

            input.isInput = true;
            input.AddDestroyOldSkin(oldSkin);
        }
    }
}
