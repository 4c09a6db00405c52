/*
 * Sets up the current PvE mission on the world entity at startup. It looks up the mission's
 * balancing entry by world index and stores the three star thresholds, a counter starting at zero
 * and the mission type. It then attaches an icon and, for collect missions, the collectible kind
 * that counts toward the mission. Other mission systems read the type and thresholds this leaves
 * behind, so it has to initialize before them. Outside PvE, or without balancing data, the world
 * entity gets none of these components and the later mission systems find no mission.
 */
using Entitas;
using UnityEngine;

namespace Selrolor.MinisRun
{
    public class MissionInitSystem : IInitializeSystem
    {
        readonly GameContext gameContext;
        readonly StateContext stateContext;

        public MissionInitSystem(Contexts contexts)
        {
            gameContext = contexts.game;
            stateContext = contexts.state;
        }

        public void Initialize()
        {
            // Both conditions must hold. The balancing entity is checked first because the mission
            // data is read from it.
            if (stateContext.balancingDataEntity != null && SettingsService.SettingsSO.GameplayType.Equals(GameplayType.PVE))
            {
                int missionTypeIndex = SettingsService.SettingsSO.WorldIndex;
                // WorldIndex is used directly as the key into the mission map, so each world
                // resolves to one mission entry.
                MissionsBalancingData missionData = stateContext.balancingDataEntity.missionBalancingData.Map[missionTypeIndex];
                // These use Add rather than Replace, so the world entity must not already carry
                // these components, or Entitas throws. The counter starts at 0 and is raised later
                // by the per-type mission systems.
                gameContext.worldEntity.AddMissionThresholds(missionData.Star1, missionData.Star2, missionData.Star3);
                gameContext.worldEntity.AddMissionCounter(0);
                gameContext.worldEntity.AddMissionType(missionData.MISSIONTYPE);

                AddMissionIcon(missionData);
                CheckCollectibleMission(missionData);
            }
        }

        void AddMissionIcon(MissionsBalancingData missionData)
        {
            // A null result means no icon is configured for this mission type. The world then gets
            // no sprite components, so anything reading MissionSprite has to cope with its
            // absence.
            PvEMissionsAssetsSettingsSO.MissionIconAsset iconSettings
                = SettingsService.GetSetting<PvEMissionsAssetsSettingsSO>().GetMissionIcon(missionData.MISSIONTYPE);

            if (iconSettings != null)
            {
                gameContext.worldEntity.AddMissionSprite(iconSettings.Sprite, iconSettings.Size);
                gameContext.worldEntity.AddMissionSpriteFillAmount(iconSettings.minFillAmount, iconSettings.minFirstFillAmount);
            }
        }

        /// <summary>
        /// Only collect-type missions get a MissionCollect component, which names the collectible
        /// to count.
        /// </summary>
        void CheckCollectibleMission(MissionsBalancingData missionData)
        {
            if (IsCollectableMission(missionData.MISSIONTYPE))
            {
                gameContext.worldEntity.AddMissionCollect(GetCollectibleType(missionData.MISSIONTYPE));
            }
        }

        /// <summary>
        /// Must list exactly the same mission types as the switch in GetCollectibleType. A new
        /// collect type added to only one of the two is either never registered or mapped to a gold
        /// coin with an error log.
        /// </summary>
        static bool IsCollectableMission(MissionType missionType)
        {
            return missionType == MissionType.Collect_Coins ||
                missionType == MissionType.Collect_CoinsBig ||
                missionType == MissionType.Collect_ScoreJelly ||
                missionType == MissionType.Collect_ScoreIceCream ||
                missionType == MissionType.Collect_ScoreCake ||
                missionType == MissionType.Collect_ScoreFruit ||
                missionType == MissionType.Collect_ScoreCandy ||
                missionType == MissionType.Collect_ScoreTasty ||
                missionType == MissionType.Collect_ScoreJellyMedium ||
                missionType == MissionType.Collect_ScoreIceCreamMedium ||
                missionType == MissionType.Collect_ScoreCakeMedium ||
                missionType == MissionType.Collect_ScoreFruitMedium ||
                missionType == MissionType.Collect_ScoreCandyMedium ||
                missionType == MissionType.Collect_ScoreTastyMedium ||
                missionType == MissionType.Collect_ScoreJellyBig ||
                missionType == MissionType.Collect_ScoreIceCreamBig ||
                missionType == MissionType.Collect_ScoreCakeBig ||
                missionType == MissionType.Collect_ScoreFruitBig ||
                missionType == MissionType.Collect_ScoreCandyBig ||
                missionType == MissionType.Collect_ScoreTastyBig;
        }

        /// <summary>
        /// Maps a collect mission to the collectible it counts and keeps the size variant. For
        /// example, Collect_ScoreCakeMedium gives MediumScoreCake and Collect_ScoreCakeBig gives
        /// BigScoreCake.
        /// </summary>
        static CollectibleType GetCollectibleType(MissionType missionType)
        {
            switch (missionType)
            {
                case MissionType.Collect_Coins:
                    return CollectibleType.GoldCoin;
                case MissionType.Collect_CoinsBig:
                    return CollectibleType.BigGoldCoin;
                case MissionType.Collect_ScoreJelly:
                    return CollectibleType.ScoreJelly;
                case MissionType.Collect_ScoreIceCream:
                    return CollectibleType.ScoreIceCream;
                case MissionType.Collect_ScoreCake:
                    return CollectibleType.ScoreCake;
                case MissionType.Collect_ScoreFruit:
                    return CollectibleType.ScoreFruit;
                case MissionType.Collect_ScoreCandy:
                    return CollectibleType.ScoreCandy;
                case MissionType.Collect_ScoreTasty:
                    return CollectibleType.ScoreTasty;
                case MissionType.Collect_ScoreJellyMedium:
                    return CollectibleType.MediumScoreJelly;
                case MissionType.Collect_ScoreIceCreamMedium:
                    return CollectibleType.MediumScoreIceCream;
                case MissionType.Collect_ScoreCakeMedium:
                    return CollectibleType.MediumScoreCake;
                case MissionType.Collect_ScoreFruitMedium:
                    return CollectibleType.MediumScoreFruit;
                case MissionType.Collect_ScoreCandyMedium:
                    return CollectibleType.MediumScoreCandy;
                case MissionType.Collect_ScoreTastyMedium:
                    return CollectibleType.MediumScoreTasty;
                case MissionType.Collect_ScoreJellyBig:
                    return CollectibleType.BigScoreJelly;
                case MissionType.Collect_ScoreIceCreamBig:
                    return CollectibleType.BigScoreIceCream;
                case MissionType.Collect_ScoreCakeBig:
                    return CollectibleType.BigScoreCake;
                case MissionType.Collect_ScoreFruitBig:
                    return CollectibleType.BigScoreFruit;
                case MissionType.Collect_ScoreCandyBig:
                    return CollectibleType.BigScoreCandy;
                case MissionType.Collect_ScoreTastyBig:
                    return CollectibleType.BigScoreTasty;
                // Not reached from CheckCollectibleMission, because IsCollectableMission admits
                // only the cases above. Any other caller that falls through gets a gold coin plus
                // an error log.
                default:
                    Debug.LogError("Wrong mission type! Returning CollectibleType.Gold_Coin");
                    return CollectibleType.GoldCoin;
            }
        }
    }
}
