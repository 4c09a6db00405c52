/*
 * When a new skin is selected, starts an asynchronous Resources load of that land's skin settings.
 * Once the request completes, the callback caches the back, middle and front layers on the world
 * entity as the loaded new skin, which the set-new-skin system later applies and removes.
 */
using Entitas;
using System.Collections.Generic;
using UnityEngine;

namespace Selrolor.MinisRun
{
    public class WorldEndlessLoadNewSkinSystem : ReactiveSystem<GameEntity>
    {
        readonly GameContext gameContext;

        public WorldEndlessLoadNewSkinSystem(Contexts contexts) : base(contexts.game)
        {
            gameContext = contexts.game;
        }

        protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
        {
            return context.CreateCollector(GameMatcher.EndlessSelectedNewSkin);
        }

        protected override bool Filter(GameEntity entity)
        {
            // Both components are required: the stage must be set and a skin must be selected.
            return entity.hasEndlessCurrentStage && entity.hasEndlessSelectedNewSkin;
        }

        protected override void Execute(List<GameEntity> entities)
        {
            foreach (var en in entities)
            {
                var selectedLand = en.endlessSelectedNewSkin.SelectedSkin;
                LoadNewSkin(selectedLand);
            }
        }

        void LoadNewSkin(Land chosenSkin)
        {
            var bgAsset = SettingsService.GetSetting<LandsSettingsSO>().Settings[chosenSkin].backgroundName;
            var landBgsRequest = Resources.LoadAsync<LandSkinSettingsSO>("SO/Lands/" + bgAsset);

            var asyncRequestEntity = gameContext.CreateEntity();
            // The request and its callback are handed over on a fresh entity; the callback reads
            // landBgsRequest.asset, so it must run only after the load has finished.
            asyncRequestEntity.AddAsyncRequest(landBgsRequest, () =>
                {
                    LandSkinSettingsSO skin = (LandSkinSettingsSO)landBgsRequest.asset;
                    CacheNewBg(chosenSkin, skin.BackLayer, skin.MiddleLayer, skin.FrontLayer);
                }
            );
        }

        void CacheNewBg(Land chosenSkin, Transform backLayer, Transform middleLayer, Transform frontLayer)
        {
            var worldEntity = gameContext.worldEntity;

            worldEntity.ReplaceEndlessNewSkinLoaded(chosenSkin, backLayer, middleLayer, frontLayer);
        }
    }
}
