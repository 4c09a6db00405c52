/*
 * Holds balancing overrides that arrive as JSON, one document per key, and writes them into the
 * shared balancing state entity. DownloadData starts a coroutine that fetches each ConfigItems URL
 * in turn and parses the body into the list selected by its key. GetDataFromEditorSettings does
 * the same from JSON stored in the editor settings. Both then hand this object to the state
 * through ReplaceValvaTorConfigItems. CombineConfigurations merges another instance's non-null
 * lists into this one, and OverrideBalancingData applies every list and the ExtConfig settings to
 * Contexts.sharedInstance.state.balancingDataEntity, with each step skipped when its source is
 * null or empty.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Entitas;
using I2.Loc;
using VALVATOR;
using UnityEngine;

namespace Selrolor.MinisRun
{
    public class BalancingDataOverrideConfig
    {
        public ExtConfigFile ExtConfig;
        /// <summary>
        /// Key and URL pairs to fetch. Only this list is initialized, so the override lists below
        /// stay null until they are parsed or merged, and the update methods treat null as no
        /// override.
        /// </summary>
        public List<CDNConfigItem> ConfigItems = new List<CDNConfigItem>();
        public List<CharactersUpgradesOverrideConfig> CharactersUpgrades;
        public List<CompanionsUpgradesOverrideConfig> CompanionsUpgrades;
        public List<ChestContentOverrideConfig> ChestContent;
        public List<DailyMissionsOverrideConfig> DailyMissions;
        public List<EndlessStagesOverrideConfig> EndlessStages;
        public List<ChestsListOverrideConfig> ChestsList;
        public List<TrophyLevelsOverrideConfig> TrophyLevels;

        /// <summary>
        /// A serialized pair: Key selects the target list in GetDataFromJson, and Value is the
        /// request URL in DownloadDataFromCdnItems.
        /// </summary>
        [Serializable]
        public class CDNConfigItem
        {
            [SerializeField] private string t;
            [SerializeField] private string u;
            [SerializeField] private List<string> iIs;
            [SerializeField] private List<string> uIs;

            public string Key
            {
                get { return t; }
                set { t = value; }
            }

            public string Value
            {
                get { return u; }
                set { u = value; }
            }
        }

        /// <summary>
        /// Grid extension settings plus a save rate. UpdateInitData copies UserStateSaveRate into
        /// the init map when it is zero or more, and the backing field starts at 3 unless
        /// serialized data sets it.
        /// </summary>
        [Serializable]
        public class ExtConfigFile
        {
            [SerializeField] private ExtConfigurationData gE;
            [SerializeField] private int uSSR = 3;
            
            public int UserStateSaveRate
            {
                get { return uSSR; }
                set { uSSR = value; }
            }
            public ExtConfigurationData GridExtension
            {
                get { return gE; }
                set { gE = value; }
            }
        }

        /// <summary>
        /// Order matters for chests: the chest list is rebuilt before chest content is filled, so
        /// content rows can target chests that exist only in the new list, while content for ids
        /// absent from the map is dropped. The ExtConfig steps run last, and each one checks
        /// ExtConfig itself.
        /// </summary>
        public void OverrideBalancingData()
        {
            StateEntity balancingEntity = Contexts.sharedInstance.state.balancingDataEntity;
            UpdateCharactersUpgradeBalancingData(balancingEntity);
            UpdateCompanionsUpgradeBalancingData(balancingEntity);
            UpdateChestsListBalancingData(balancingEntity);
            UpdateChestsContentBalancingData(balancingEntity);
            UpdateDailyMissionsBalancingData(balancingEntity);
            UpdateEndlessStagesBalancingData(balancingEntity);
            UpdateTrophyLevelsBalancingData(balancingEntity);
            UpdateInitConfigBalancingData(balancingEntity);
            UpdateStaminaSettingsBalancingData(balancingEntity);
            UpdateRestoreSettingsBalancingData(balancingEntity);
            UpdateDifficultyLevelsBalancingData(balancingEntity);
        }

        /// <summary>
        /// Replaces each list or ExtConfig only when the incoming one is non-null, so a partial
        /// config overrides just what it carries. For example, an incoming config with only
        /// ChestsList set keeps this instance's other lists. References are assigned, so both
        /// instances then share the same list objects. ConfigItems is not merged.
        /// </summary>
        public void CombineConfigurations(BalancingDataOverrideConfig newConfiguration)
        {
            if (newConfiguration.CharactersUpgrades != null)
            {
                CharactersUpgrades = newConfiguration.CharactersUpgrades;
            }
            if (newConfiguration.CompanionsUpgrades != null)
            {
                CompanionsUpgrades = newConfiguration.CompanionsUpgrades;
            }
            if (newConfiguration.ChestContent != null)
            {
                ChestContent = newConfiguration.ChestContent;
            }
            if (newConfiguration.DailyMissions != null)
            {
                DailyMissions = newConfiguration.DailyMissions;
            }
            if (newConfiguration.EndlessStages != null)
            {
                EndlessStages = newConfiguration.EndlessStages;
            }
            if (newConfiguration.ChestsList != null)
            {
                ChestsList = newConfiguration.ChestsList;
            }
            if (newConfiguration.TrophyLevels != null)
            {
                TrophyLevels = newConfiguration.TrophyLevels;
            }
            if (newConfiguration.ExtConfig != null)
            {
                ExtConfig = newConfiguration.ExtConfig;
            }
        }

        /// <summary>
        /// Returns at once. The work runs as a coroutine, and the state entity is updated only
        /// after the last item finishes.
        /// </summary>
        public void DownloadData()
        {
            Coroutiner.StartAsyncOperation(DownloadDataFromCdnItems);
        }

        /// <summary>
        /// Fetches items one at a time, because each yield waits for its request before the next
        /// one starts. A failed request is logged under the log flag and skipped, which leaves that
        /// list as it was.
        /// </summary>
        private IEnumerator DownloadDataFromCdnItems()
        {
            for (int i = 0; i < ConfigItems.Count; i++)
            {
                WWW wwwrequest = new WWW(ConfigItems[i].Value);
                yield return wwwrequest;

                if (string.IsNullOrEmpty(wwwrequest.error))
                {
                    string json = wwwrequest.text;
                    GetDataFromJson(json, ConfigItems[i].Key);
                    if (VALVATORBase.VALVATOR_LOG)
                    {
                        Debug.Log("CDN item key=" + ConfigItems[i].Key + " json=" + json);
                    }
                }
                else
                {
                    if (VALVATORBase.VALVATOR_LOG)
                    {
                        Debug.Log("CDN item download error: " + wwwrequest.error);
                    }
                }
            }

            // Publishing happens once after the loop, even when no item succeeded.
            Contexts.sharedInstance.state.valvaTorEntity.ReplaceValvaTorConfigItems(this);
        }

        /// <summary>
        /// Editor counterpart of the download. It reads the JSON for each key from the editor
        /// settings and skips keys whose stored JSON is null or empty.
        /// </summary>
        private void GetDataFromEditorSettings()
        {
            for (int i = 0; i < ConfigItems.Count; i++)
            {
                string json = SettingsService.GetSetting<VALVATOREditorSettings>().GetCDNItemDummy(ConfigItems[i].Key);
                if (!string.IsNullOrEmpty(json))
                {
                    GetDataFromJson(json, ConfigItems[i].Key);
                    if (VALVATORBase.VALVATOR_LOG)
                    {
                        Debug.Log("CDN item key=" + ConfigItems[i].Key + " json=" + json);
                    }
                }
            }

            Contexts.sharedInstance.state.valvaTorEntity.ReplaceValvaTorConfigItems(this);
        }

        /// <summary>
        /// Parses json as a list of the type bound to key and replaces that list. An unknown key
        /// changes nothing. If parsing throws, the assignment never runs, so the previous list
        /// survives and the exception is only logged.
        /// </summary>
        private void GetDataFromJson(string json, string key)
        {
            try
            {
                if (key.Equals("CANDY_RUN_CHARACTER_UPGRADES"))
                {
                    CharactersUpgrades = JsonHelper.FromJson<CharactersUpgradesOverrideConfig>(json);
                }
                else if (key.Equals("CANDY_RUN_COMPANION_UPGRADES"))
                {
                    CompanionsUpgrades = JsonHelper.FromJson<CompanionsUpgradesOverrideConfig>(json);
                }
                else if (key.Equals("CANDY_RUN_CHEST_LOOT"))
                {
                    ChestContent = JsonHelper.FromJson<ChestContentOverrideConfig>(json);
                }
                else if (key.Equals("CANDY_RUN_DAILY_MISSIONS"))
                {
                    DailyMissions = JsonHelper.FromJson<DailyMissionsOverrideConfig>(json);
                }
                else if (key.Equals("CANDY_RUN_ENDLESS_STAGES"))
                {
                    EndlessStages = JsonHelper.FromJson<EndlessStagesOverrideConfig>(json);
                }
                else if (key.Equals("CANDY_RUN_CHESTS_LIST"))
                {
                    ChestsList = JsonHelper.FromJson<ChestsListOverrideConfig>(json);
                }
                else if (key.Equals("CANDY_RUN_TROPHY_LEVELS"))
                {
                    TrophyLevels = JsonHelper.FromJson<TrophyLevelsOverrideConfig>(json);
                }
            }
            catch (Exception e)
            {
                if (VALVATORBase.VALVATOR_LOG)
                {
                    Debug.LogWarning("Cannot parse CDN item key=" + key + " json=" + json + " exception=" + e.Message);
                }
            }
        }

        /// <summary>
        /// Rebuilds the character map by grouping rows by Id in input order. For example, rows (Id
        /// 1, level 1), (Id 1, level 2), (Id 2, level 1) give {1: [level 1, level 2], 2: [level
        /// 1]}. Ids missing from the override vanish from the map.
        /// </summary>
        private void UpdateCharactersUpgradeBalancingData(StateEntity balancingEntity)
        {
            if (CharactersUpgrades != null && CharactersUpgrades.Count > 0)
            {
                Dictionary<int, List<CharactersUpgradesBalancingData>> data =
                    balancingEntity.characterUpgradesBalancingData.Map;
                // Clearing first makes the override a full replacement rather than a merge.
                data.Clear();
                for (int i = 0; i < CharactersUpgrades.Count; i++)
                {
                    if (!data.ContainsKey(CharactersUpgrades[i].Id))
                    {
                        data.Add(CharactersUpgrades[i].Id, new List<CharactersUpgradesBalancingData>());
                    }
                    data[CharactersUpgrades[i].Id].Add(CharactersUpgrades[i].ConvertToBalancingData());
                }

                if (VALVATORBase.VALVATOR_LOG)
                {
                    Debug.LogWarning("[CDN Items] UpdateCharactersUpgradeBalancingData");
                }
            }
        }

        /// <summary>
        /// Uses the same grouping as the character upgrades: the map is cleared, and each row is
        /// appended to its Id's list in input order.
        /// </summary>
        private void UpdateCompanionsUpgradeBalancingData(StateEntity balancingEntity)
        {
            if (CompanionsUpgrades != null && CompanionsUpgrades.Count > 0)
            {
                Dictionary<int, List<CompanionsUpgradesBalancingData>> data =
                    balancingEntity.companionsUpgradesBalancingData.Map;
                data.Clear();
                for (int i = 0; i < CompanionsUpgrades.Count; i++)
                {
                    if (!data.ContainsKey(CompanionsUpgrades[i].Id))
                    {
                        data.Add(CompanionsUpgrades[i].Id, new List<CompanionsUpgradesBalancingData>());
                    }
                    data[CompanionsUpgrades[i].Id].Add(CompanionsUpgrades[i].ConvertToBalancingData());
                }

                if (VALVATORBase.VALVATOR_LOG)
                {
                    Debug.LogWarning("[CDN Items] UpdateCompanionsUpgradeBalancingData");
                }
            }
        }

        /// <summary>
        /// Fills chests that are already in the gatcha map with reward rows. Every chest's reward
        /// list is emptied first, including the lists carried over by
        /// UpdateChestsListBalancingData, so only rows from ChestContent remain. Rows whose Chestid
        /// has no chest are ignored.
        /// </summary>
        private void UpdateChestsContentBalancingData(StateEntity balancingEntity)
        {
            if (ChestContent != null && ChestContent.Count > 0)
            {
                Dictionary<int, ChestData> data = balancingEntity.gatchaBalancingData.Map;
                foreach (var item in data)
                {
                    item.Value.RewardsData.Clear();
                }

                for (int i = 0; i < ChestContent.Count; i++)
                {
                    if (data.ContainsKey(ChestContent[i].Chestid))
                    {
                        data[ChestContent[i].Chestid].RewardsData.Add(ChestContent[i].ConvertToChestRewardData());
                    }
                }

                if (VALVATORBase.VALVATOR_LOG)
                {
                    Debug.LogWarning("[CDN Items] UpdateChestsContentBalancingData");
                }
            }
        }

        /// <summary>
        /// Replaces the mission map. When two rows share an Id, only the first is kept.
        /// </summary>
        private void UpdateDailyMissionsBalancingData(StateEntity balancingEntity)
        {
            if (DailyMissions != null && DailyMissions.Count > 0)
            {
                Dictionary<int, DailyMissionsBalancingData> data = balancingEntity.dailyMissionsBalancingData.Map;
                data.Clear();
                for (int i = 0; i < DailyMissions.Count; i++)
                {
                    if (!data.ContainsKey(DailyMissions[i].Id))
                    {
                        data.Add(DailyMissions[i].Id, DailyMissions[i].ConvertToBalancingData());
                    }
                }

                if (VALVATORBase.VALVATOR_LOG)
                {
                    Debug.LogWarning("[CDN Items] UpdateDailyMissionsBalancingData");
                }
            }
        }

        /// <summary>
        /// Keyed by StageId. When two rows share a StageId, only the first is kept.
        /// </summary>
        private void UpdateEndlessStagesBalancingData(StateEntity balancingEntity)
        {
            if (EndlessStages != null && EndlessStages.Count > 0)
            {
                Dictionary<int, EndlessStagesBalancingData> data = balancingEntity.endlessStagesBalancingData.Map;
                data.Clear();
                for (int i = 0; i < EndlessStages.Count; i++)
                {
                    if (!data.ContainsKey(EndlessStages[i].StageId))
                    {
                        data.Add(EndlessStages[i].StageId, EndlessStages[i].ConvertToBalancingData());
                    }
                }

                if (VALVATORBase.VALVATOR_LOG)
                {
                    Debug.LogWarning("[CDN Items] UpdateEndlessStagesBalancingData");
                }
            }
        }

        /// <summary>
        /// Rebuilds the chest map from ChestsList while keeping each surviving chest's old
        /// RewardsData list, looked up by ChestId in a copy taken before clearing. Chests absent
        /// from ChestsList are removed, and a new id gets an empty reward list for
        /// UpdateChestsContentBalancingData to fill. ChestIds must be unique, since Dictionary.Add
        /// throws on a repeated key.
        /// </summary>
        private void UpdateChestsListBalancingData(StateEntity balancingEntity)
        {
            if (ChestsList != null && ChestsList.Count > 0)
            {
                Dictionary<int, ChestData> data = balancingEntity.gatchaBalancingData.Map;
                // The copy holds the same ChestData objects, so their reward lists can be reused
                // after the map is cleared.
                var oldInfo = new Dictionary<int, ChestData>(data);
                data.Clear();
                for (int i = 0; i < ChestsList.Count; i++)
                {
                    var rewards = oldInfo.ContainsKey(ChestsList[i].ChestId)
                        ? oldInfo[ChestsList[i].ChestId].RewardsData
                        : new List<ChestRewardData>();
                    // Name and ContentDescription are localization terms and are translated here,
                    // at apply time. ItemType and Rarity are parsed from their strings by the
                    // config getters.
                    ChestData chestData = new ChestData
                    {
                        Id = ChestsList[i].ChestId,
                        Name = LocalizationManager.GetTranslation(ChestsList[i].Name),
                        ContentDescription = LocalizationManager.GetTranslation(ChestsList[i].ContentDescription),
                        AssetName = ChestsList[i].AssetName,
                        ItemType = ChestsList[i].ItemType,
                        InitialWaitTime = ChestsList[i].InitialWaitTime,
                        WaitTime = ChestsList[i].WaitTime,
                        PriceSC = ChestsList[i].PriceSC,
                        PriceHC = ChestsList[i].PriceHC,
                        MinPartsAmount = ChestsList[i].MinPartsAmount,
                        MaxPartsAmount = ChestsList[i].MaxPartsAmount,
                        RewardsData = rewards,
                        IsVisibleInShop = ChestsList[i].ShopVisibility,
                        Rarity = ChestsList[i].Rarity,
                    };
                    data.Add(ChestsList[i].ChestId, chestData);
                }

                if (VALVATORBase.VALVATOR_LOG)
                {
                    Debug.LogWarning("[CDN Items] UpdateChestsListBalancingData");
                }
            }
        }

        /// <summary>
        /// Keyed by Level only. The first row for each Level wins, so a later row with the same
        /// Level but another Land is dropped.
        /// </summary>
        private void UpdateTrophyLevelsBalancingData(StateEntity balancingEntity)
        {
            if (TrophyLevels != null && TrophyLevels.Count > 0)
            {
                Dictionary<int, TrophyLevelsBalancingData> data = balancingEntity.trophyLevelsBalancingData.Map;
                data.Clear();
                for (int i = 0; i < TrophyLevels.Count; i++)
                {
                    TrophyLevelsBalancingData trophyLevelData = new TrophyLevelsBalancingData
                    {
                        LAND = TrophyLevels[i].Land,
                        Level = TrophyLevels[i].Level,
                        Requiredscore = TrophyLevels[i].RequiredScore,
                    };
                    if (!data.ContainsKey(trophyLevelData.Level))
                    {
                        data.Add(trophyLevelData.Level, trophyLevelData);
                    }
                }
            }
        }

        /// <summary>
        /// Runs only when the entity already has stamina settings. The values are passed to
        /// BalancingDataHelper rather than written here.
        /// </summary>
        private void UpdateStaminaSettingsBalancingData(StateEntity balancingEntity)
        {
            if (ExtConfig != null && ExtConfig.GridExtension != null && ExtConfig.GridExtension.StaminaSettings != null &&
                balancingEntity.hasStaminaSettingsBalancingData)
            {
                BalancingDataHelper.SetStaminaSettingsOverrideConfig(ExtConfig.GridExtension.StaminaSettings);
                if (VALVATORBase.VALVATOR_LOG)
                {
                    Debug.LogWarning("[ExtConfig] UpdateStaminaSettingsBalancingData");
                }
            }
        }

        /// <summary>
        /// Follows the same guard pattern as the stamina step, for difficulty levels.
        /// </summary>
        private void UpdateDifficultyLevelsBalancingData(StateEntity balancingEntity)
        {
            if (ExtConfig != null && ExtConfig.GridExtension != null && ExtConfig.GridExtension.DifficultyLevels != null &&
                balancingEntity.hasDifficultyLevelsSettingsBalancingData)
            {
                BalancingDataHelper.SetDifficultyLevelsOverrideConfig(ExtConfig.GridExtension.DifficultyLevels);
                if (VALVATORBase.VALVATOR_LOG)
                {
                    Debug.LogWarning("[ExtConfig] UpdateDifficultyLevelsBalancingData");
                }
            }
        }

        /// <summary>
        /// Follows the same guard pattern as the stamina step, for restore settings.
        /// </summary>
        private void UpdateRestoreSettingsBalancingData(StateEntity balancingEntity)
        {
            if (ExtConfig != null && ExtConfig.GridExtension != null && ExtConfig.GridExtension.RestoreSettings != null &&
                balancingEntity.hasRestoreSettingsBalancingData)
            {
                BalancingDataHelper.SetRestoreSettingsOverrideConfig(ExtConfig.GridExtension.RestoreSettings);
                if (VALVATORBase.VALVATOR_LOG)
                {
                    Debug.LogWarning("[ExtConfig] UpdateRestoreSettingsBalancingData");
                }
            }
        }

        /// <summary>
        /// Needs the entity's init config component. It writes the init map, then may seed the
        /// saved currencies from the same initial amounts.
        /// </summary>
        private void UpdateInitConfigBalancingData(StateEntity balancingEntity)
        {
            if (ExtConfig != null && ExtConfig.GridExtension != null && balancingEntity.hasInitConfigData)
            {
                UpdateInitData(balancingEntity);
                UpdateUserStateIfNeeded(ExtConfig.GridExtension.InitialCoins, ExtConfig.GridExtension.InitialDiamonds);

                if (VALVATORBase.VALVATOR_LOG)
                {
                    Debug.LogWarning("[ExtConfig] UpdateInitConfigBalancingData");
                }
            }
        }

        /// <summary>
        /// A negative value in ExtConfig keeps the current entry, because only values of zero or
        /// more are written. For example, InitialCoins -1 with InitialDiamonds 50 leaves InitCoins
        /// alone and sets InitHardCurrency to 50. The indexer adds a missing key or overwrites an
        /// existing one.
        /// </summary>
        private void UpdateInitData(StateEntity balancingEntity)
        {
            if (ExtConfig.GridExtension.InitialCoins >= 0)
            {
                balancingEntity.initConfigData.Map[EnumSettings.InitCoins] = ExtConfig.GridExtension.InitialCoins;
            }

            if (ExtConfig.GridExtension.InitialDiamonds >= 0)
            {
                balancingEntity.initConfigData.Map[EnumSettings.InitHardCurrency] = ExtConfig.GridExtension.InitialDiamonds;
            }

            if (ExtConfig.GridExtension.DailyMissionChestId >= 0)
            {
                balancingEntity.initConfigData.Map[EnumSettings.DailyMissionChestId] = ExtConfig.GridExtension.DailyMissionChestId;
            }

            if (ExtConfig.GridExtension.ResetDailyMissions_H >= 0)
            {
                balancingEntity.initConfigData.Map[EnumSettings.ResetDailyMissionsHour_24H] = ExtConfig.GridExtension.ResetDailyMissions_H;
            }

            if (ExtConfig.UserStateSaveRate >= 0)
            {
                balancingEntity.initConfigData.Map[EnumSettings.UserStateSaveRate] = ExtConfig.UserStateSaveRate;
            }
        }
        
        /// <summary>
        /// Seeds Coins and HardCurrency only when neither PlayerPrefs key exists yet and both
        /// amounts are zero or more. Each entity is marked isToSave so that the new amounts are
        /// persisted. SingleEntity expects one entity named Coins and one named HardCurrency.
        /// </summary>
        private void UpdateUserStateIfNeeded(int newCoins, int newDiamonds)
        {
            if (newCoins >= 0 && newDiamonds >= 0)
            {
                bool firstCollectCoins = !PlayerPrefs.HasKey("Coins") && !PlayerPrefs.HasKey("HardCurrency");
                if (firstCollectCoins)
                {
                    StateEntity coinsEntity = Contexts.sharedInstance.state.GetEntitiesWithName("Coins").SingleEntity();
                    coinsEntity.integer.Amount = newCoins;
                    coinsEntity.isToSave = true;
                    StateEntity hardCurrencyEntity = Contexts.sharedInstance.state.GetEntitiesWithName("HardCurrency").SingleEntity();
                    hardCurrencyEntity.integer.Amount = newDiamonds;
                    hardCurrencyEntity.isToSave = true;
                }
            }
        }
    }
}
