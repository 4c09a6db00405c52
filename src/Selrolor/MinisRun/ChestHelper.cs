using System.Collections.Generic;
using System.Linq;
using Entitas;
using UnityEngine;

namespace Selrolor.MinisRun
{
	public static class ChestHelper
	{
		/// <summary>
		/// The id of the current level's mission chest when the result earns it (or the level
		/// forces it) and it was not granted before; -1 otherwise.
		/// </summary>
		public static int GetChestIdIfAvailable(bool isChestEarned, bool forceChestReward)
		{
			if (!isChestEarned && !forceChestReward)
			{
				return -1;
			}

			int chestId = GetCurrentLevelChestId();
			if (chestId < 0 || IsMissionChestGranted(SettingsService.SettingsSO.WorldIndex))
			{
				return -1;
			}

			return chestId;
		}

		/// <summary>
		/// The closed sprite of the current level's mission chest, or null when the level has none.
		/// </summary>
		public static Sprite GetChestSprite()
		{
			int chestId = GetCurrentLevelChestId();
			Dictionary<int, ChestData> chests = Contexts.sharedInstance.state.balancingDataEntity.gatchaBalancingData.Map;

			return chestId >= 0 && chests.ContainsKey(chestId) ? GetSprite(chests[chestId]) : null;
		}

		public static Sprite GetIngameChestImage(Rarity rarity)
		{
			ChestData chest = Contexts.sharedInstance.state.balancingDataEntity.gatchaBalancingData.Map.Values
				.FirstOrDefault(x => x.Rarity == rarity);

			return chest != null ? GetSprite(chest) : null;
		}

		private static int GetCurrentLevelChestId()
		{
			if (SettingsService.SettingsSO.GameplayType != GameplayType.PVE)
			{
				return -1;
			}

			Dictionary<int, MissionChestsBalancingData> missionChests = Contexts.sharedInstance.state.balancingDataEntity.missionChestsBalancingData.Map;
			int levelId = SettingsService.SettingsSO.WorldIndex;

			return missionChests.ContainsKey(levelId) ? missionChests[levelId].Chestid : -1;
		}

		private static bool IsMissionChestGranted(int levelId)
		{
			HashSet<StateEntity> entities = Contexts.sharedInstance.state.GetEntitiesWithName(MissionChestAvailabilitySaveDataSystem.missionChestKey + levelId);
			return entities.Count > 0 && entities.SingleEntity().boolean.Value;
		}

		private static Sprite GetSprite(ChestData chest)
		{
			return SettingsService.GetSetting<ChestsAssetsSettingsSO>().GetSprite(chest.AssetName);
		}
	}
}
