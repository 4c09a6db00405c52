/*
 * UI-context components for what the player does or asks for: selecting characters and companions,
 * playing missions, opening shops and settings pages, buying packs, IAPs and offers, claiming
 * rewards and refilling energy. Flags carry nothing beyond their presence. The rest carry ids,
 * indexes, data objects, a RectTransform origin or an Action callback. Several type names lack the
 * Component suffix, so their generated members keep the full names.
 */
using Entitas.CodeGeneration.Attributes;
using System;
using UnityEngine;

namespace Selrolor.MinisRun
{
    //Generic Actions
    [UI]
    public sealed class UICharacterSelectedComponent : Entitas.IComponent { public int FirstCharIndex; public int SecondCharIndex; }

    [UI]
    public sealed class UIPlayMissionComponent : Entitas.IComponent { public int Index; }

    [UI]
    public sealed class UIUnlockNewMissionComponent : Entitas.IComponent { }
    [UI]
    public sealed class UICharacterUpgradedComponent : Entitas.IComponent { public int CharId; }
    [UI]
    public sealed class UIDisplayAbilityComponent : Entitas.IComponent { public int Id; public bool IsChar; }
    [UI]
    public sealed class UICharacterUnlockedComponent : Entitas.IComponent { public int CharId; }
    [UI]
    public sealed class UINewUnlockedCharacterDisplayed : Entitas.IComponent { public int CharacterId; }
    [UI]
    public sealed class UINewUnlockedCompanionDisplayed : Entitas.IComponent { public int CompanionId; }
    [UI]
    public sealed class UIHideAbilityComponent : Entitas.IComponent { }
    [UI]
    public sealed class UIDisplayExplanation : Entitas.IComponent
    {
        public ExplanationType ExplanationType;
    }
    [UI]
    public sealed class UIBuyMissingHardCurrencyExplenationComponent : Entitas.IComponent
    {
        public IAPsData Data;
    }
    [UI]
    public sealed class UIHideExplanation : Entitas.IComponent { }
    [UI]
    public sealed class UIDisplayMissionDetails : Entitas.IComponent { public int LevelId; }
    [UI]
    public sealed class UIHideMissionsDetails : Entitas.IComponent { }
    [UI]
    public sealed class UIDisplayTransactionConfrimation : Entitas.IComponent
    {
        /// <summary>
        /// Holds a StateEntity, which ties this UI-context component to an entity of the State
        /// context.
        /// </summary>
        public StateEntity transaction;
    }
    [UI]
    public sealed class UIHideTransactionConfirmation : Entitas.IComponent { }
    [UI]
    public sealed class UIOpenShopComponent : Entitas.IComponent
    {
        public ShopGroupType EntryPoint;
    }
    [UI]
    public sealed class UIOpenChestShopComponent : Entitas.IComponent { }
    [UI]
    public sealed class UIOpenCharSelectionComponent : Entitas.IComponent { }
    [UI]
    public sealed class UIOpenLevelCollectionComponent : Entitas.IComponent { }
    [UI]
    public sealed class UIOpenCompSelectionComponent : Entitas.IComponent { }
    [UI]
    public sealed class UIOpenDailyMissionsComponent : Entitas.IComponent { }
    [UI]
    public sealed class UIOpenPvEComponent : Entitas.IComponent { }
    [UI]
    public sealed class UIChestBoughtComponent : Entitas.IComponent { public int ChestId; }
    [UI]
    public sealed class UIPlayerRestoreAfterExchangeComponent: Entitas.IComponent {}
    [UI]
    public sealed class UIStartIngameWithLandComponent : Entitas.IComponent { public Land land; }

    [UI]
    public sealed class UIFreeChestOpenedComponent : Entitas.IComponent { }
    [UI]
    public sealed class UISoftCurrencyPackBought : Entitas.IComponent { public int PackId; public RectTransform origin; }
    [UI]
    public sealed class UIIAPBought : Entitas.IComponent {public int IAPId; public RectTransform origin; public string productId; }

    [UI]
    public sealed class UISpecialOfferBought : Entitas.IComponent { public int OfferId; public RectTransform origin; }
    /// <summary>
    /// UIChestBoughtComponent and UIChestWonComponent both carry a ChestId, so only the type tells
    /// a purchase from a win.
    /// </summary>
    [UI]
    public sealed class UIChestWonComponent : Entitas.IComponent { public int ChestId; }
    [UI]
    public sealed class UIOpenSettingsComponent : Entitas.IComponent { }
    [UI]
    public sealed class UIRewardCollectedComponent : Entitas.IComponent
    {
        public GeneratedReward Reward;
    }
    [UI]
    public sealed class UICompanionUnlockedComponent : Entitas.IComponent { public int CompId; }

    [UI]
    public sealed class UICompanionSelectedComponent : Entitas.IComponent { public int CompId; }
    [UI]
    public sealed class UICompanionUpgradedComponent : Entitas.IComponent { public int CompId; }
    [UI]
    public sealed class UIClaimDailyMissionRewardComponent : Entitas.IComponent
    {
        public DailyMissionGroup group;
        /// <summary>
        /// Pairs a DailyMissionGroup with the same RectTransform origin field that the purchase
        /// components carry.
        /// </summary>
        public RectTransform origin;
    }
    [UI]
    public sealed class UIShowCurrencyUpdateComponent : Entitas.IComponent
    {
        public int ItemIndex;
        public int ItemAmount;
        public RectTransform origin;
        public bool UpdateTargetManually;
    }
    [UI]
    public sealed class UIClaimRewardComponent : Entitas.IComponent
    {
        public RewardData data;
        public RectTransform origin;
        public bool shouldRefreshScreen;
    }
    [UI]
    public sealed class UICheckPlayerProgressComponent : Entitas.IComponent { }
    /// <summary>
    /// CurrentLevel is an int, and the component enforces no range on it.
    /// </summary>
    [UI]
    public sealed class UIPlayerLevelComponent : Entitas.IComponent { public int CurrentLevel; }
    [UI]
    public sealed class UIRefillFullEnergyComponent : Entitas.IComponent { }
    [UI]
    public sealed class UIRefillOneLifeEnergyComponent : Entitas.IComponent { }
    /// <summary>
    /// Callback is a System.Action delegate and may be null. Invoking a null Action throws
    /// NullReferenceException, so code that reads it needs a null check.
    /// </summary>
    [UI]
    public sealed class UIActionFinishedCallbackComponent : Entitas.IComponent {public Action Callback; }
    /// <summary>
    /// These link-opening components are data-less flags, one per destination.
    /// UIOpenWebviewComponent and UISettingsFooterPressComponent instead carry a type field that
    /// picks the destination.
    /// </summary>
    [UI]
    public sealed class UIOpenContactsComponent : Entitas.IComponent { }
    [UI]
    public sealed class UIOpenPrivacyAndLegacyComponent : Entitas.IComponent { }
    [UI]
    public sealed class UIOpenEPrivacyComponent : Entitas.IComponent { }
    [UI]
    public sealed class UIOpenEulaComponent : Entitas.IComponent { }
    [UI]
    public sealed class UIOpenPrivacyPolicyComponent : Entitas.IComponent { }
    [UI]
    public sealed class UIOpenCountryCodesComponent : Entitas.IComponent { }

    [UI]
    public sealed class UIOpenGdprComponent : Entitas.IComponent { }
    [UI]
    public sealed class UIShopScreenExitComponent : Entitas.IComponent { }
    
    [UI]
    public sealed class UIGiveDailyMissionsDailyRewardComponent : Entitas.IComponent { }
    [UI]
    public sealed class UISettingsFooterPressComponent : Entitas.IComponent
    {
        public SettingsFooter.SettingsFooterHyperlink LinkType;
    }
    [UI]
    public sealed class UIExplanationPopupShownComponent : Entitas.IComponent { }
    [UI]
    public sealed class UIEndlessScreenDoneComponent : Entitas.IComponent { }

    /// <summary>
    /// The empty bodies here and on UIDailyMissionsScreenSeenComponent make both into generated
    /// bool flags, the same as the empty declarations on one line.
    /// </summary>
    [UI]
    public sealed class UINewCharacterFromChestComponent : Entitas.IComponent
    {
    }

    [UI]
    public sealed class UIDailyMissionsScreenSeenComponent : Entitas.IComponent
    {
    }

    /// <summary>
    /// Unlike the per-page flags above, the page to open is chosen by the WebViewItemType value
    /// carried in viewType.
    /// </summary>
    [UI]
    public sealed class UIOpenWebviewComponent : Entitas.IComponent
    {
        public WebViewItemType viewType;
    }
}
