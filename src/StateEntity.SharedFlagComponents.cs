public sealed partial class StateEntity : Entitas.Entity, IDestroyedEntity, IO7SdkCallEntity {

    /// <summary>
    /// Each static readonly field in this block is one shared instance of a flag component, held
    /// once for the whole program rather than per entity. The flag setters in this class pop a
    /// pooled instance first and attach a shared one like these only when the pool for that index
    /// is empty.
    /// </summary>
    static readonly BalancingDataComponent balancingDataComponent = new BalancingDataComponent();
    /// <summary>
    /// readonly fixes only the reference, not the object. The same object can be attached to many
    /// StateEntity instances at once, so any data stored on it would be visible through all of
    /// them, and flag types kept here must stay free of per-entity fields.
    /// </summary>
    static readonly BannerLoadedComponent bannerLoadedComponent = new BannerLoadedComponent();
    /// <summary>
    /// These initializers run as part of StateEntity's type initialization. A constructor that
    /// threw here would leave StateEntity unusable with a TypeInitializationException, so these
    /// flag types need constructors that cannot fail.
    /// </summary>
    static readonly BannerShownComponent bannerShownComponent = new BannerShownComponent();
    /// <summary>
    /// Several types in this block lack the Component suffix, as here, while every field name ends
    /// in it; trace a flag through its type name rather than its field name.
    /// </summary>
    static readonly BoughtEnergyFullRefill boughtEnergyFullRefillComponent = new BoughtEnergyFullRefill();
    static readonly BoughtEnergyOneLifeRefill boughtEnergyOneLifeRefillComponent = new BoughtEnergyOneLifeRefill();
    static readonly BoughtPlayerRelay boughtPlayerRelayComponent = new BoughtPlayerRelay();
    static readonly BoughtPlayerRevive boughtPlayerReviveComponent = new BoughtPlayerRevive();
    static readonly ChinaBuildComponent chinaBuildComponent = new ChinaBuildComponent();
    static readonly DailyMissionExchangeComponent dailyMissionExchangeComponent = new DailyMissionExchangeComponent();
    static readonly DailyMissionRefreshComponent dailyMissionRefreshComponent = new DailyMissionRefreshComponent();
    static readonly DailyMissionsAnimateDoneComponent dailyMissionsAnimateDoneComponent = new DailyMissionsAnimateDoneComponent();
    /// <summary>
    /// When a flag is removed, Entitas pushes the removed instance onto that index's pool, so a
    /// shared instance like this can later come out of the pool as well. Component identity
    /// therefore cannot be used to tell two entities apart.
    /// </summary>
    static readonly DestroyedComponent destroyedComponent = new DestroyedComponent();
    static readonly EulaClickedEventToBeSentComponent eulaClickedEventToBeSentComponent = new EulaClickedEventToBeSentComponent();
    static readonly FreePriceComponent freePriceComponent = new FreePriceComponent();
    static readonly GameFirstLaunch gameFirstLaunchComponent = new GameFirstLaunch();
    static readonly InitLocalUserStateComponent initLocalUserStateComponent = new InitLocalUserStateComponent();
    static readonly LocalNotificationComponent localNotificationComponent = new LocalNotificationComponent();
    static readonly MoveTargetToTopActionComponent moveTargetToTopActionComponent = new MoveTargetToTopActionComponent();
    /// <summary>
    /// Nothing in this block links one ValvaTor flag to another; any order between them comes from
    /// the code that sets and clears them.
    /// </summary>
    static readonly ValvaTorAdTrackingComponent valvaTorAdTrackingComponent = new ValvaTorAdTrackingComponent();
    static readonly ValvaTorAgeGateDeciderComponent valvaTorAgeGateDeciderComponent = new ValvaTorAgeGateDeciderComponent();
    static readonly ValvaTorAgeGateShowComponent valvaTorAgeGateShowComponent = new ValvaTorAgeGateShowComponent();
    static readonly ValvaTorAutoNewsRequestComponent valvaTorAutoNewsRequestComponent = new ValvaTorAutoNewsRequestComponent();
    static readonly ValvaTorCallComponent valvaTorCallComponent = new ValvaTorCallComponent();
    static readonly ValvaTorComponent valvaTorComponent = new ValvaTorComponent();
    static readonly ValvaTorForceAgeGateComponent valvaTorForceAgeGateComponent = new ValvaTorForceAgeGateComponent();
    static readonly ValvaTorForceCheckProcessedComponent valvaTorForceCheckProcessedComponent = new ValvaTorForceCheckProcessedComponent();
    static readonly ValvaTorForceGdprComponent valvaTorForceGdprComponent = new ValvaTorForceGdprComponent();
    static readonly ValvaTorGdprAdProvidersSelectAllComponent valvaTorGdprAdProvidersSelectAllComponent = new ValvaTorGdprAdProvidersSelectAllComponent();
    static readonly ValvaTorGdprAdProvidersSubmitSelectionComponent valvaTorGdprAdProvidersSubmitSelectionComponent = new ValvaTorGdprAdProvidersSubmitSelectionComponent();
    static readonly ValvaTorGdprAdProvidersUnSelectAllComponent valvaTorGdprAdProvidersUnSelectAllComponent = new ValvaTorGdprAdProvidersUnSelectAllComponent();
    /// <summary>
    /// The GDPR-named flags are independent slots, so an entity may hold conflicting ones together,
    /// for example both ConsentAccepted and ConsentDeclined, unless the code that sets them
    /// prevents it.
    /// </summary>
    static readonly ValvaTorGdprCheckComponent valvaTorGdprCheckComponent = new ValvaTorGdprCheckComponent();
    static readonly ValvaTorGdprConsentAcceptedComponent valvaTorGdprConsentAcceptedComponent = new ValvaTorGdprConsentAcceptedComponent();
    static readonly ValvaTorGdprConsentDeclinedComponent valvaTorGdprConsentDeclinedComponent = new ValvaTorGdprConsentDeclinedComponent();
    static readonly ValvaTorGdprConsentMustShowComponent valvaTorGdprConsentMustShowComponent = new ValvaTorGdprConsentMustShowComponent();
    static readonly ValvaTorGdprConsentPrefSelectedComponent valvaTorGdprConsentPrefSelectedComponent = new ValvaTorGdprConsentPrefSelectedComponent();
    static readonly ValvaTorGdprConsentRequiredComponent valvaTorGdprConsentRequiredComponent = new ValvaTorGdprConsentRequiredComponent();
    static readonly ValvaTorGdprConsentShowComponent valvaTorGdprConsentShowComponent = new ValvaTorGdprConsentShowComponent();
    static readonly ValvaTorGdprDoneComponent valvaTorGdprDoneComponent = new ValvaTorGdprDoneComponent();
    static readonly ValvaTorGdprProvidersSendRequestComponent valvaTorGdprProvidersSendRequestComponent = new ValvaTorGdprProvidersSendRequestComponent();
    static readonly ValvaTorGdprRequestComponent valvaTorGdprRequestComponent = new ValvaTorGdprRequestComponent();
    static readonly ValvaTorGdprShowAdProvidersSelectionComponent valvaTorGdprShowAdProvidersSelectionComponent = new ValvaTorGdprShowAdProvidersSelectionComponent();
    static readonly ValvaTorGdprShowConsentToolComponent valvaTorGdprShowConsentToolComponent = new ValvaTorGdprShowConsentToolComponent();
    static readonly ValvaTorGdprShowDeciderComponent valvaTorGdprShowDeciderComponent = new ValvaTorGdprShowDeciderComponent();
    static readonly ValvaTorGdprShowFromSettingComponent valvaTorGdprShowFromSettingComponent = new ValvaTorGdprShowFromSettingComponent();
    static readonly ValvaTorGenderGateShowComponent valvaTorGenderGateShowComponent = new ValvaTorGenderGateShowComponent();
    static readonly ValvaTorGridDownloadedComponent valvaTorGridDownloadedComponent = new ValvaTorGridDownloadedComponent();
    static readonly ValvaTorIapItemsFetchRequestComponent valvaTorIapItemsFetchRequestComponent = new ValvaTorIapItemsFetchRequestComponent();
    static readonly ValvaTorIapRestoreRequestComponent valvaTorIapRestoreRequestComponent = new ValvaTorIapRestoreRequestComponent();
    static readonly ValvaTorInterstitialShownComponent valvaTorInterstitialShownComponent = new ValvaTorInterstitialShownComponent();
    static readonly ValvaTorPaidUserComponent valvaTorPaidUserComponent = new ValvaTorPaidUserComponent();
    static readonly ValvaTorPushManagerRegisteredComponent valvaTorPushManagerRegisteredComponent = new ValvaTorPushManagerRegisteredComponent();
    static readonly ValvaTorPushNotificationSubscribeComponent valvaTorPushNotificationSubscribeComponent = new ValvaTorPushNotificationSubscribeComponent();
    static readonly ValvaTorPushNotificationUnSubscribeComponent valvaTorPushNotificationUnSubscribeComponent = new ValvaTorPushNotificationUnSubscribeComponent();
    /// <summary>
    /// The same holds for the RateMe flags: each is a separate slot, and adding one does not clear
    /// the others.
    /// </summary>
    static readonly ValvaTorRateMeClosedComponent valvaTorRateMeClosedComponent = new ValvaTorRateMeClosedComponent();
    static readonly ValvaTorRateMeComponent valvaTorRateMeComponent = new ValvaTorRateMeComponent();
    static readonly ValvaTorRateMeDontLikeComponent valvaTorRateMeDontLikeComponent = new ValvaTorRateMeDontLikeComponent();
    static readonly ValvaTorRateMeLaterComponent valvaTorRateMeLaterComponent = new ValvaTorRateMeLaterComponent();
    static readonly ValvaTorRateMeNowComponent valvaTorRateMeNowComponent = new ValvaTorRateMeNowComponent();
    static readonly ValvaTorRateMeShownInSessionComponent valvaTorRateMeShownInSessionComponent = new ValvaTorRateMeShownInSessionComponent();
    static readonly ValvaTorReadyToLoadGame valvaTorReadyToLoadGameComponent = new ValvaTorReadyToLoadGame();
    /// <summary>
    /// Because these reward flags are shared instances, any per-entity detail such as an amount
    /// cannot be stored on them. It belongs in a data component with its own Add and Replace
    /// methods, like UpgradeCharacter.
    /// </summary>
    static readonly ValvaTorRewardAdFetchedComponent valvaTorRewardAdFetchedComponent = new ValvaTorRewardAdFetchedComponent();
    static readonly ValvaTorRewardAdsFetchRequestedComponent valvaTorRewardAdsFetchRequestedComponent = new ValvaTorRewardAdsFetchRequestedComponent();
    static readonly ValvaTorRewardAdsShowComponent valvaTorRewardAdsShowComponent = new ValvaTorRewardAdsShowComponent();
    static readonly ValvaTorRewardNotAwardedComponent valvaTorRewardNotAwardedComponent = new ValvaTorRewardNotAwardedComponent();
    static readonly ValvaTorRewardTransactionComponent valvaTorRewardTransactionComponent = new ValvaTorRewardTransactionComponent();
    static readonly ValvaTorVideoGalleryComponent valvaTorVideoGalleryComponent = new ValvaTorVideoGalleryComponent();
    /// <summary>
    /// Action-like names such as OpenFreeChest do not change the storage: these are presence flags
    /// too, and an entity can hold each one at most once, since each index has a single slot.
    /// </summary>
    static readonly OpenFreeChestComponent openFreeChestComponent = new OpenFreeChestComponent();
    static readonly OpenPrivacyUrlComponent openPrivacyUrlComponent = new OpenPrivacyUrlComponent();
    static readonly OutgameTutorialSeenThisRoundComponent outgameTutorialSeenThisRoundComponent = new OutgameTutorialSeenThisRoundComponent();
    /// <summary>
    /// overrideBalancingConfigurationComponent and balancingDataComponent are separate slots from
    /// the WorldSkinsBalancingData data component, which holds a list and is managed through its
    /// own Add and Replace methods.
    /// </summary>
    static readonly OverrideBalancingConfigurationComponent overrideBalancingConfigurationComponent = new OverrideBalancingConfigurationComponent();
    static readonly PrivacyAndLegalClickedEventToBeSentComponent privacyAndLegalClickedEventToBeSentComponent = new PrivacyAndLegalClickedEventToBeSentComponent();
    static readonly QuitGameConfirmComponent quitGameConfirmComponent = new QuitGameConfirmComponent();
    static readonly QuitGamePopupHideComponent quitGamePopupHideComponent = new QuitGamePopupHideComponent();
    static readonly QuitGamePopupShowComponent quitGamePopupShowComponent = new QuitGamePopupShowComponent();
    static readonly RewardVideoBeginTransactionComponent rewardVideoBeginTransactionComponent = new RewardVideoBeginTransactionComponent();
    /// <summary>
    /// SavedData, ToLoad and ToSave are likewise separate slots; as far as this class is concerned,
    /// ToLoad and ToSave can be held together.
    /// </summary>
    static readonly SavedDataComponent savedDataComponent = new SavedDataComponent();
    /// <summary>
    /// sessionComponent is a flag like the rest: the presence of the component is the whole state,
    /// and removing it leaves nothing behind on the entity.
    /// </summary>
    static readonly SessionComponent sessionComponent = new SessionComponent();
    static readonly ToLoadComponent toLoadComponent = new ToLoadComponent();
    static readonly ToSaveComponent toSaveComponent = new ToSaveComponent();
    /// <summary>
    /// The transaction flags follow the same rule: TransactionValidated and TransactionNotValidated
    /// can both be attached at once, so code that reads one should not assume the other is absent.
    /// </summary>
    static readonly TransactionBeginComponent transactionBeginComponent = new TransactionBeginComponent();
    static readonly TransactionCompleteComponent transactionCompleteComponent = new TransactionCompleteComponent();
    static readonly TransactionComponent transactionComponent = new TransactionComponent();
    static readonly TransactionGrantedComponent transactionGrantedComponent = new TransactionGrantedComponent();
    static readonly TransactionNotValidatedComponent transactionNotValidatedComponent = new TransactionNotValidatedComponent();
    static readonly TransactionProposeExchangeIfNeededComponent transactionProposeExchangeIfNeededComponent = new TransactionProposeExchangeIfNeededComponent();
    static readonly TransactionRequireConfirmationComponent transactionRequireConfirmationComponent = new TransactionRequireConfirmationComponent();
    static readonly TransactionValidatedComponent transactionValidatedComponent = new TransactionValidatedComponent();
    static readonly TrophyProgressionComponent trophyProgressionComponent = new TrophyProgressionComponent();
    /// <summary>
    /// The tutorial flags here carry no data, unlike TutorialStepsQueue or TutorialTriggersList,
    /// which are taken from the pool or built through CreateComponent and filled with a value on
    /// every Add or Replace.
    /// </summary>
    static readonly TutorialComponent tutorialComponent = new TutorialComponent();
    static readonly TutorialDisabledComponent tutorialDisabledComponent = new TutorialDisabledComponent();
    static readonly TutorialInitializedComponent tutorialInitializedComponent = new TutorialInitializedComponent();
}
