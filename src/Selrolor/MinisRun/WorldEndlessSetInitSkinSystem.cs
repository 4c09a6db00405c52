/*
 * At the initial endless stage, picks the starting land skin and writes its background and skin
 * names into the mission data. A forced skin on the session entity wins and is used up one pick at
 * a time; during the intro the forced skin is set to the city street land first. Otherwise a
 * random available skin other than the tunnel one is chosen, and that choice starts the used-skins
 * list.
 */
using Entitas;
using System.Collections.Generic;
using UnityEngine;

namespace Selrolor.MinisRun
{
    public class WorldEndlessSetInitSkinSystem : ReactiveSystem<GameEntity>
    {
        readonly GameContext gameContext;
        readonly StateContext stateContext;

        public WorldEndlessSetInitSkinSystem(Contexts contexts) : base(contexts.game)
        {
            gameContext = contexts.game; 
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
                var skinsAvailable = en.endlessAvailableSkins.AvailableSkins;

                // Runs before GetNewSkin so that the intro's forced skin is in place when the
                // choice is made.
                CheckIfTutorialSkinNeeded();

                var chosenSkin = GetNewSkin(skinsAvailable);

                SetInitSkin(chosenSkin); 
                UpdateAlreadyUsedSkinsListIfPossible(en, chosenSkin);
            }
        }

        void SetInitSkin(Land landSkin)
        {
            var settings = SettingsService.GetSetting<LandsSettingsSO>().Settings[landSkin];

            gameContext.worldEntity.missionData.MissionData.Background = settings.backgroundName;
            gameContext.worldEntity.missionData.MissionData.Worldskin = settings.skinName;
        }

        Land GetNewSkin(List<Land> availableSkins)
        {
            if (stateContext.sessionEntity.hasForceIngameSkin)
            {
                var forceSkin = stateContext.sessionEntity.forceIngameSkin.land;
                // The counter is decremented in place: with 1 it drops to 0 and the forced skin is
                // removed, so it applies to exactly one pick.
                stateContext.sessionEntity.forceIngameSkin.Counter--;

                if(stateContext.sessionEntity.forceIngameSkin.Counter <= 0)
                    stateContext.sessionEntity.RemoveForceIngameSkin();

                return forceSkin;
            }

            // RemoveAll edits the list held by the entity's available-skins component, so TunnelBg
            // stays out of it afterwards. At least one skin must remain, or the index is out of
            // range.
            availableSkins.RemoveAll(skin => skin.Equals(Land.TunnelBg));
            return availableSkins[Random.Range(0, availableSkins.Count)];
        }

        void UpdateAlreadyUsedSkinsListIfPossible(GameEntity entity, Land chosenSkin)
        {
            // This uses Add, so the entity must not yet have a used-skins list; the new list holds
            // only the initial skin.
            entity.AddEndlessSkinsAlreadyUsed(new List<Land> { chosenSkin });
        }

        void CheckIfTutorialSkinNeeded()
        {
            if (GameIntroHelper.IsIntroTime())
            {
                stateContext.sessionEntity.ReplaceForceIngameSkin(Land.CityStreetBg, 1);
            }
        }
    }
}
