/*
 * Static helpers for the daily missions, reading the shared state context. They map collect-type
 * missions to the collectible each one counts. They hold a one-shot target level for the world
 * select screen and work out when the missions last reset from the clock and a balancing hour.
 * They also check whether the missions screen was seen and pick a level to send the player to for
 * a mission type.
 */
using System;
using System.Collections.Generic;
using Entitas;

namespace Selrolor.MinisRun
{
	public static class DailyMissionsHelper
	{
		/// <summary>
		/// Only collect missions are listed. IsMiissionCollectibleType checks membership here,
		/// while GetCollectibleTypeForMission indexes directly, so an unlisted type makes it throw
		/// KeyNotFoundException.
		/// </summary>
		private static readonly Dictionary<DailyMissionType, CollectibleType> collectibleTypes = new Dictionary<DailyMissionType, CollectibleType>
		{
			{ DailyMissionType.Collect_Coins, CollectibleType.GoldCoin },
			{ DailyMissionType.Collect_CoinsBig, CollectibleType.BigGoldCoin },
			{ DailyMissionType.Collect_ScoreJelly, CollectibleType.ScoreJelly },
			{ DailyMissionType.Collect_ScoreIceCream, CollectibleType.ScoreIceCream },
			{ DailyMissionType.Collect_ScoreCake, CollectibleType.ScoreCake },
			{ DailyMissionType.Collect_ScoreFruit, CollectibleType.ScoreFruit },
			{ DailyMissionType.Collect_ScoreCandy, CollectibleType.ScoreCandy },
			{ DailyMissionType.Collect_ScoreTasty, CollectibleType.ScoreTasty },
			{ DailyMissionType.Collect_ScoreJellyMedium, CollectibleType.MediumScoreJelly },
			{ DailyMissionType.Collect_ScoreIceCreamMedium, CollectibleType.MediumScoreIceCream },
			{ DailyMissionType.Collect_ScoreCakeMedium, CollectibleType.MediumScoreCake },
			{ DailyMissionType.Collect_ScoreFruitMedium, CollectibleType.MediumScoreFruit },
			{ DailyMissionType.Collect_ScoreCandyMedium, CollectibleType.MediumScoreCandy },
			{ DailyMissionType.Collect_ScoreTastyMedium, CollectibleType.MediumScoreTasty },
			{ DailyMissionType.Collect_ScoreJellyBig, CollectibleType.BigScoreJelly },
			{ DailyMissionType.Collect_ScoreIceCreamBig, CollectibleType.BigScoreIceCream },
			{ DailyMissionType.Collect_ScoreCakeBig, CollectibleType.BigScoreCake },
			{ DailyMissionType.Collect_ScoreFruitBig, CollectibleType.BigScoreFruit },
			{ DailyMissionType.Collect_ScoreCandyBig, CollectibleType.BigScoreCandy },
			{ DailyMissionType.Collect_ScoreTastyBig, CollectibleType.BigScoreTasty },
			{ DailyMissionType.Collect_BoosterStamina, CollectibleType.StaminaPotion },
			{ DailyMissionType.Collect_BossterBigStamina, CollectibleType.BigStaminaPotion },
			{ DailyMissionType.Collect_BoosterGiant, CollectibleType.GiantToken },
			{ DailyMissionType.Collect_BoosterMagnet, CollectibleType.Magnet },
			{ DailyMissionType.Collect_BoosterSpeedup, CollectibleType.SpeedUpToken },
			{ DailyMissionType.Collect_BoosterScoreMultipier, CollectibleType.ScoreMultiplierToken },
			{ DailyMissionType.Collect_BoosterUpgradeScore, CollectibleType.UpgradeScoreToken },
		};

		/// <summary>
		/// A level picked for a daily mission, opened by the world select screen once; 0 or less
		/// means none.
		/// </summary>
		public static int TargetLevelId { get; set; }

		/// <summary>
		/// Returns the stored target and resets it to 0, so a second call returns 0 (none) until a
		/// new target is set.
		/// </summary>
		public static int GetNewTargetLevelAndForget()
		{
			int levelId = TargetLevelId;
			TargetLevelId = 0;
			return levelId;
		}

		/// <summary>
		/// Missions reset every day at the configured hour; before that hour the last reset was
		/// yesterday's.
		/// </summary>
		public static DateTime GetLastResetTime()
		{
			StateContext stateContext = Contexts.sharedInstance.state;
			// Falls back to the device clock while no real-time entity exists.
			DateTime now = stateContext.currentRealTimeEntity != null
				? stateContext.currentRealTimeEntity.currentRealTime.CurrentTime
				: DateTime.Now;
			int resetHour = stateContext.balancingDataEntity.initConfigData.Map[EnumSettings.ResetDailyMissionsHour_24H];

			// With a reset hour of 5: at 03:00 today's reset is 05:00 and still ahead, so the last
			// reset was 05:00 yesterday. At 10:00 it was 05:00 today. At exactly 05:00, now is not
			// earlier, so today's reset counts.
			DateTime todaysReset = now.Date.AddHours(resetHour);
			return now < todaysReset ? todaysReset.AddDays(-1) : todaysReset;
		}

		public static bool HasDailyMissionsScreenBeenSeen()
		{
			HashSet<StateEntity> entities = Contexts.sharedInstance.state.GetEntitiesWithName(DailyMissionsScreenSeenSaveDataSystem.SCREEN_SEEN_KEY);
			// With no saved flag yet, the screen counts as not seen.
			return entities.Count > 0 && entities.SingleEntity().boolean.Value;
		}

		/// <summary>
		/// The highest unlocked level whose mission has the same kind as the daily mission (the
		/// two enums share their names), or the highest unlocked level when none has.
		/// </summary>
		public static int GetBestLevelId(DailyMissionType dailyMissionType)
		{
			StateContext stateContext = Contexts.sharedInstance.state;
			HashSet<StateEntity> unlockedLevelEntities = stateContext.GetEntitiesWithName("UnlockedLevel");
			// With no UnlockedLevel entity, level 0 is used.
			int unlockedLevel = unlockedLevelEntities.Count > 0 ? unlockedLevelEntities.SingleEntity().integer.Amount : 0;

			MissionType missionType;
			// The mission type comes from parsing the daily type's name. A daily type with no
			// MissionType of the same name falls back to the highest unlocked level.
			if (!Enum.TryParse(dailyMissionType.ToString(), out missionType))
			{
				return unlockedLevel;
			}

			Dictionary<int, MissionsBalancingData> missions = stateContext.balancingDataEntity.missionBalancingData.Map;
			// Counts down from the highest unlocked level to 0, so the first match is the highest
			// one. Levels missing from the balancing map are skipped. Example: with level 7
			// unlocked and matching missions at 2 and 5, the result is 5.
			for (int level = unlockedLevel; level >= 0; level--)
			{
				if (missions.ContainsKey(level) && missions[level].MISSIONTYPE == missionType)
				{
					return level;
				}
			}

			return unlockedLevel;
		}

		public static bool IsMiissionCollectibleType(DailyMissionType dailyMissionType)
		{
			return collectibleTypes.ContainsKey(dailyMissionType);
		}

		public static CollectibleType GetCollectibleTypeForMission(DailyMissionType dailyMissionType)
		{
			// Throws for any type that is not in the map.
			return collectibleTypes[dailyMissionType];
		}
	}
}
