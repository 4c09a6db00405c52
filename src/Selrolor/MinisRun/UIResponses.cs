/*
 * UI-context response components that carry requested values: currency and score amounts,
 * character and companion data, and chest, mission, shop, progression, unlock, trophy and offer
 * data. Because each one has fields, it is attached with a generated Add method or overwritten
 * with Replace. Add throws if the entity already holds that component.
 */
using System;
using System.Collections.Generic;
using Entitas.CodeGeneration.Attributes;
using UnityEngine;

namespace Selrolor.MinisRun
{
    [UI]
    public sealed class UITotalStarsResponseComponent : Entitas.IComponent { public int Amount; }
    [UI]
    public sealed class UITotalCoinsResponseComponent : Entitas.IComponent { public int Amount; }
    [UI]
    public sealed class UITotalGemsResponseComponent : Entitas.IComponent { public int Amount; }
    [UI]
    public sealed class UIHighScoreResponseComponent : Entitas.IComponent { public int Amount; }
    [UI]
    public sealed class UIChestRewardResponseComponent : Entitas.IComponent
    {
        public ChestData Chest;
        public List<GeneratedReward> Rewards;
    }
    [UI]
    public sealed class UICharListResponseComponent : Entitas.IComponent 
    {
        public List<CSCharacterData> CharDataList;
    }
    [UI]
    public sealed class UICharSingleResponseComponent : Entitas.IComponent
    {
        public CSCharacterData CharData;
    }
    [UI]
    public sealed class UICharSelectedResponseComponent : Entitas.IComponent 
    {
        public int FirstCharId;
        public int SecondCharId;
    }
    [UI]
    public sealed class UICompanionListResponseComponent : Entitas.IComponent
    {
        public List<CSCompanionData> CompDataList;
    }
    [UI]
    public sealed class UICompSingleResponseComponent : Entitas.IComponent
    {
        public CSCompanionData CompData;
    }
    [UI]
    public sealed class UICompSelectedResponseComponent : Entitas.IComponent
    {
        public int SelectedCompId;
        public bool IsSelected;
    }
    [UI]
    public sealed class UIChestListResponseComponent : Entitas.IComponent
    {
        public List<ChestData> ChestDataList;
    }

    [UI]
    public sealed class UIFreeChestResponseComponent : Entitas.IComponent
    {
        public FreeChestData FreeChest;
    }

    [UI]
    public sealed class UIMissionListResponseComponent : Entitas.IComponent
    {
        public List<WSLevelData> LevelDataList;
    }
    [UI]
    public sealed class UIChapterListResponseComponent : Entitas.IComponent
    {
        public List<WSChapterData> ChapterDataList;
    }
    [UI]
    public sealed class UILastSelectedMissionResponseComponent : Entitas.IComponent
    {
        /// <summary>
        /// Index is an int position and not an id, and the component enforces no range on it.
        /// UIUnlockedMissionResponseComponent has the same shape.
        /// </summary>
        public int Index;
    }
    [UI]
    public sealed class UIUnlockedMissionResponseComponent : Entitas.IComponent
    {
        public int Index;
    }
    [UI]
    public sealed class UINewMissionUnlockedResponseComponent : Entitas.IComponent
    {
        public bool Value;
    }
    [UI]
    public sealed class UIShopIAPsListResponseComponent : Entitas.IComponent
    {
        public List<IAPsData> IAPsDataList;
    }
    [UI]
    public sealed class UIIAPUserDataResponseComponent : Entitas.IComponent
    {
        public bool PaidUser;
    }
    [UI]
    public sealed class UIShopSoftCurrencyPacksResponseComponent : Entitas.IComponent
    {
        public List<SoftCurrencyPacksData> SoftCurrencyPacksDataList;
    }
    [UI]
    public sealed class UIPlayerProgressionStateResponseComponent : Entitas.IComponent
    {
        public int PlayerLevel;
        public int PlayerExperience;
        public int CurrentRequiredExp;
        public int NextRequiredExp;
    }
    [UI]
    public sealed class UICurrentDailyMissionsResponse : Entitas.IComponent
    {
        public DailyMissionsCollection DailyMissionsCollection;
    }
    [UI]
    public sealed class UINewCharactersUnlockedResponseComponent : Entitas.IComponent
    {
        public NewUnlocksData Unlocks;
    }
    [UI]
    public sealed class UINewCompanionsUnlockedResponseComponent : Entitas.IComponent
    {
        public NewUnlocksData Unlocks;
    }
    [UI]
    public sealed class UIWinScreenCharactersResponseComponent : Entitas.IComponent
    {
        public List<int> playedCharacters;
    }

    [UI]
    public sealed class UITrophyProgressionStateResponseComponent : Entitas.IComponent
    {
        public TrophyProgressionStateData Data;
    }
    [UI]
    public sealed class UITrophyProgressionListResponseComponent : Entitas.IComponent
    {
        public List<TrophyLevelsBalancingData> List;
    }
    [UI]
    public sealed class UISpecialOffersResponseComponent : Entitas.IComponent
    {
        public List<SpecialOfferState> Offers;
    }
}
