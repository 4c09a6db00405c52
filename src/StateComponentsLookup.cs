/// <summary>
/// Assigns each state component a fixed integer index from 0 to 278 and holds two parallel lookup
/// arrays keyed by that index: componentNames for readable text and componentTypes for the
/// System.Type. A caller takes one of the constants and reads the same position in either array.
/// The value of a constant, the position of its name and the position of its type must therefore
/// always agree. TotalComponents gives the size the three share. The class has no methods and no
/// state beyond these arrays, whose elements every reader shares.
/// </summary>
public static class StateComponentsLookup {

    /// <summary>
    /// Index 0 is the first element of both arrays. These are const fields, so C# copies each value
    /// into the reading code at compile time. After a renumbering, code in other assemblies keeps
    /// the old numbers until it is rebuilt, and until then it reads whatever now sits at those
    /// array slots.
    /// </summary>
    public const int AbilitiesBalancingData = 0;
    public const int ActionDelay = 1;
    public const int ActiveScreen = 2;
    public const int AddTargetEvent = 3;
    /// <summary>
    /// BalancingData (4) and BalancingDataOverrideConfig (5) are separate indices from
    /// OverrideBalancingConfiguration (199). The many entries ending in BalancingData are spread
    /// through the table by first letter and do not form one block.
    /// </summary>
    public const int BalancingData = 4;
    public const int BalancingDataOverrideConfig = 5;
    public const int BannerCallbacksHandler = 6;
    public const int BannerLoaded = 7;
    public const int BannerShown = 8;
    public const int Boolean = 9;
    public const int BoughtCharacterUpgrade = 10;
    public const int BoughtChest = 11;
    public const int BoughtChestPrepared = 12;
    public const int BoughtCompanionUpgrade = 13;
    public const int BoughtDailyMissionExchange = 14;
    /// <summary>
    /// Indices 15, 16, 18, 19 and 20 pair with types named exactly as the constant, with no
    /// Component suffix. Indices 17, 21, 22 and 23 in the same run do carry it. Building a type
    /// name by appending Component to the constant name gives the wrong result across this stretch,
    /// so read the type from componentTypes.
    /// </summary>
    public const int BoughtEnergyFullRefill = 15;
    public const int BoughtEnergyOneLifeRefill = 16;
    public const int BoughtHardCurrency = 17;
    /// <summary>
    /// The three BoughtPlayer entries, Relay, Resurect and Revive, take 18, 19 and 20 in letter
    /// order after Re (l, s, v). BoughtPlayerResurect keeps that spelling in the constant, the name
    /// string and the type, so text searches must use it as written.
    /// </summary>
    public const int BoughtPlayerRelay = 18;
    public const int BoughtPlayerResurect = 19;
    public const int BoughtPlayerRevive = 20;
    public const int BoughtSoftCurrency = 21;
    public const int BoughtUnlockCharacter = 22;
    public const int BoughtUnlockCompanion = 23;
    public const int ChangeTimeScale = 24;
    public const int ChapterBalancingData = 25;
    public const int CharacterPartsPrice = 26;
    public const int CharacterSelected = 27;
    public const int CharacterStaticBalancingData = 28;
    public const int CharacterToBuy = 29;
    public const int CharacterToFocusInSelection = 30;
    public const int CharacterUpgradesBalancingData = 31;
    public const int ChestPurchaseLimitCheck = 32;
    public const int ChinaBuild = 33;
    public const int CloseScreenAction = 34;
    public const int CompanionPartsPrice = 35;
    public const int CompanionSelected = 36;
    /// <summary>
    /// Neighbouring entries follow the case-insensitive order of their type names.
    /// CompanionsStaticBalancingData (37) and CompanionsUpgradesBalancingData (38) precede
    /// CompanionToFocusInSelection (39) because s comes before t, although a plain ordinal
    /// comparison would put uppercase T first. Placing a new entry by hand means following the same
    /// rule and renumbering every later constant and array slot.
    /// </summary>
    public const int CompanionsStaticBalancingData = 37;
    public const int CompanionsUpgradesBalancingData = 38;
    public const int CompanionToFocusInSelection = 39;
    public const int CurrentProgress = 40;
    public const int CurrentRealTime = 41;
    public const int CurrentTimeListener = 42;
    /// <summary>
    /// The DailyMission entries fill 43 to 50. DailyMissionsAnimateDone (48) follows
    /// DailyMissionRefresh (47) because, ignoring case, r sorts before s.
    /// BoughtDailyMissionExchange (14) and LocalNotificationDailyMissionsRefresh (92) share the
    /// wording but sit elsewhere under their own first letters.
    /// </summary>
    public const int DailyMissionChestStateUpdate = 43;
    public const int DailyMissionClaimUpdate = 44;
    public const int DailyMissionExchange = 45;
    public const int DailyMissionProgressUpdate = 46;
    public const int DailyMissionRefresh = 47;
    public const int DailyMissionsAnimateDone = 48;
    public const int DailyMissionsBalancingData = 49;
    public const int DailyMissionsCollection = 50;
    public const int DateTime = 51;
    public const int Destroyed = 52;
    public const int DifficultyLevelsSettingsBalancingData = 53;
    public const int DisplayLockLayerAction = 54;
    public const int EndlessStagesBalancingData = 55;
    /// <summary>
    /// A near-identical stem, PrivacyAndLegalClickedEventToBeSent, sits at 212. The two are
    /// separate indices with separate types, and they are far apart because they sort under E and
    /// P.
    /// </summary>
    public const int EulaClickedEventToBeSent = 56;
    /// <summary>
    /// Eleven Event entries fill 57 to 67 without a break, ordered by the word after Event.
    /// EventCustom (58) precedes EventCustomSend (59) because EventCustomComponent sorts before
    /// EventCustomSendComponent, C before S.
    /// </summary>
    public const int EventAchievementComplete = 57;
    public const int EventCustom = 58;
    public const int EventCustomSend = 59;
    public const int EventEarnVirtualCurrency = 60;
    public const int EventInAppPurchase = 61;
    /// <summary>
    /// EventLevelComplete (62) and LevelCompleted (86) differ by a few letters and by position.
    /// Using one in place of the other reads a different slot in both arrays.
    /// </summary>
    public const int EventLevelComplete = 62;
    public const int EventLevelUp = 63;
    public const int EventSelectContent = 64;
    public const int EventSpendVirtualCurrency = 65;
    public const int EventTutorialBegin = 66;
    public const int EventTutorialComplete = 67;
    public const int FindTargetAction = 68;
    public const int ForceIngameSkin = 69;
    /// <summary>
    /// FreeChest pairs with a type named FreeChest with no suffix, while its neighbours
    /// ForceIngameSkinComponent and FreePriceComponent carry one. OpenFreeChest (195) and
    /// LocalNotificationFreeChest (93) are separate indices with their own types.
    /// </summary>
    public const int FreeChest = 70;
    public const int FreePrice = 71;
    /// <summary>
    /// GameFirstLaunch is another type without the Component suffix. GatchaBalancingData follows at
    /// 73 because gam sorts before gat, and it keeps its spelling in all three places.
    /// </summary>
    public const int GameFirstLaunch = 72;
    public const int GatchaBalancingData = 73;
    public const int GoBackAction = 74;
    public const int GrantTrophyScore = 75;
    public const int HardCurrencyPrice = 76;
    /// <summary>
    /// HiglightTargetAction keeps this spelling in the constant, the name string and the type
    /// HiglightTargetActionComponent, so lookups and searches must use it as written.
    /// FindTargetAction (68) and MoveTargetToTopAction (100) follow the same Action naming, with
    /// the suffix on their types.
    /// </summary>
    public const int HiglightTargetAction = 77;
    public const int InitConfigData = 78;
    /// <summary>
    /// Sits between InitConfigData (78) and InitLocalUserState (80) because, ignoring case, the
    /// letters after Init compare c, i, l. Its type is InitialStartSceneDisplayed, without the
    /// Component suffix.
    /// </summary>
    public const int InitialStartSceneDisplayed = 79;
    public const int InitLocalUserState = 80;
    public const int Integer = 81;
    public const int Label = 82;
    public const int LastLoggedScreen = 83;
    public const int LastSceneFramesCount = 84;
    public const int LastSceneTransitionTime = 85;
    public const int LevelCompleted = 86;
    public const int LoadingScreenSelectedCharacter = 87;
    public const int LocalNotificationBackToGame = 88;
    public const int LocalNotificationBalancingData = 89;
    public const int LocalNotificationCancel = 90;
    /// <summary>
    /// Sits after LocalNotificationCancel (90) rather than at the head of the LocalNotification
    /// run. The order follows the type names, and LocalNotificationCancelComponent sorts before
    /// LocalNotificationComponent because a comes before o. The same comparison places Transaction
    /// at 240 after TransactionComplete, where l comes before o, and Tutorial at 254 after
    /// TutorialActiveStep.
    /// </summary>
    public const int LocalNotification = 91;
    public const int LocalNotificationDailyMissionsRefresh = 92;
    public const int LocalNotificationFreeChest = 93;
    public const int LocalNotificationSchedule = 94;
    public const int LocalUserState = 95;
    /// <summary>
    /// Contains ValvaTor but does not start with it, so it sorts under L and lies outside the
    /// ValvaTor block. It is a separate index from ValvaTorIapBuyRequest (155). A prefix match on
    /// ValvaTor skips it, while a substring match includes it.
    /// </summary>
    public const int LogValvaTorIapBuyRequest = 96;
    /// <summary>
    /// Spelled this way in the constant, the name and the type, while its neighbour
    /// MissionBalancingData (98) uses the other spelling. That spelling is also why it sorts first:
    /// after Balanci, g comes before n.
    /// </summary>
    public const int MissionBalancigDataTokensInfo = 97;
    public const int MissionBalancingData = 98;
    public const int MissionChestsBalancingData = 99;
    public const int MoveTargetToTopAction = 100;
    /// <summary>
    /// MuteMusic, MuteSound and MuteSoundSource take 101 to 103. MuteSound precedes MuteSoundSource
    /// because MuteSoundComponent sorts before MuteSoundSourceComponent, C before S.
    /// </summary>
    public const int MuteMusic = 101;
    public const int MuteSound = 102;
    public const int MuteSoundSource = 103;
    public const int Name = 104;
    public const int NewEndlessRunDone = 105;
    /// <summary>
    /// Last index before the ValvaTor block. The regular run resumes at OpenFreeChest (195), so the
    /// N and O entries are separated by 88 ValvaTor indices.
    /// </summary>
    public const int NewLevelUnlocked = 106;
    /// <summary>
    /// The ValvaTor group fills indices 107 to 194 in one contiguous block. Two more entries of that
    /// prefix, ValvaTorConfigItems and ValvaTorExtConfig, sit apart at 207 and 208. Anything that walks
    /// the table by name prefix cannot assume the group is contiguous.
    /// </summary>
    public const int ValvaTorAdTracking = 107;
    /// <summary>
    /// The age gate entries run 108 to 111 in the order Decider, Manager, Selected, Show.
    /// ValvaTorForceAgeGate sits apart at 124 because it sorts under F, and ValvaTorGateDone sits
    /// at 127 under G.
    /// </summary>
    public const int ValvaTorAgeGateDecider = 108;
    public const int ValvaTorAgeGateManager = 109;
    public const int ValvaTorAgeGateSelected = 110;
    public const int ValvaTorAgeGateShow = 111;
    public const int ValvaTorAutoNewsRequest = 112;
    public const int ValvaTorBalancingData = 113;
    public const int ValvaTorBannerAdManager = 114;
    public const int ValvaTorBannerAdShow = 115;
    /// <summary>
    /// Precedes ValvaTor (117) because ValvaTorCallComponent sorts before ValvaTorComponent, a
    /// before o. ValvaTorCountryCodes follows at 118 because m comes before u when Com and Cou are
    /// compared.
    /// </summary>
    public const int ValvaTorCall = 116;
    /// <summary>
    /// ValvaTor (117) sits between ValvaTorCall and ValvaTorCountryCodes, not at the start of the group. Its
    /// name string and its type ValvaTorComponent sit at the same position 117 in the arrays below.
    /// </summary>
    public const int ValvaTor = 117;
    /// <summary>
    /// The type at this index is ValvaTorCountryCodes, without the Component suffix. The name string
    /// matches the constant, not a stripped type name, so the suffix cannot be derived from the
    /// type.
    /// </summary>
    public const int ValvaTorCountryCodes = 118;
    /// <summary>
    /// CrossPromo and CrossPromoManager (119, 120), Data and DataManager (121, 122), InterstitialAd
    /// and InterstitialAdManager (161, 162), and VideoGallery and VideoGalleryManager (193, 194)
    /// each put the Manager entry right after its stem. This happens because stemComponent sorts
    /// before stemManagerComponent, C before M.
    /// </summary>
    public const int ValvaTorCrossPromo = 119;
    public const int ValvaTorCrossPromoManager = 120;
    public const int ValvaTorData = 121;
    public const int ValvaTorDataManager = 122;
    public const int ValvaTorEventManager = 123;
    public const int ValvaTorForceAgeGate = 124;
    public const int ValvaTorForceCheckProcessed = 125;
    public const int ValvaTorForceGdpr = 126;
    public const int ValvaTorGateDone = 127;
    /// <summary>
    /// The Gdpr entries fill 128 to 149, twenty-two indices. Within the AdProviders run, SelectAll
    /// (130), SubmitSelection (131) and UnSelectAll (132) follow the letters se, su and un.
    /// </summary>
    public const int ValvaTorGdprAdProviders = 128;
    public const int ValvaTorGdprAdProvidersFetch = 129;
    public const int ValvaTorGdprAdProvidersSelectAll = 130;
    public const int ValvaTorGdprAdProvidersSubmitSelection = 131;
    public const int ValvaTorGdprAdProvidersUnSelectAll = 132;
    /// <summary>
    /// ValvaTorGdprCheck (133) is followed by the Consent entries 134 to 139 in the order Accepted,
    /// Declined, MustShow, PrefSelected, Required, Show. ValvaTorGdprDone comes next at 140.
    /// </summary>
    public const int ValvaTorGdprCheck = 133;
    public const int ValvaTorGdprConsentAccepted = 134;
    public const int ValvaTorGdprConsentDeclined = 135;
    public const int ValvaTorGdprConsentMustShow = 136;
    public const int ValvaTorGdprConsentPrefSelected = 137;
    public const int ValvaTorGdprConsentRequired = 138;
    public const int ValvaTorGdprConsentShow = 139;
    public const int ValvaTorGdprDone = 140;
    public const int ValvaTorGdprEnableAdProvider = 141;
    public const int ValvaTorGdprManager = 142;
    public const int ValvaTorGdprProvidersSendRequest = 143;
    public const int ValvaTorGdprRequest = 144;
    public const int ValvaTorGdprShowAdProvidersSelection = 145;
    public const int ValvaTorGdprShowConsentTool = 146;
    /// <summary>
    /// ShowConsentTool (146) precedes ShowConsentToolType (147) because the type ending
    /// ToolComponent sorts before the one ending ToolTypeComponent, C before T.
    /// </summary>
    public const int ValvaTorGdprShowConsentToolType = 147;
    public const int ValvaTorGdprShowDecider = 148;
    public const int ValvaTorGdprShowFromSetting = 149;
    public const int ValvaTorGenderGateSelected = 150;
    public const int ValvaTorGenderGateShow = 151;
    public const int ValvaTorGridDownloaded = 152;
    /// <summary>
    /// The Iap entries run 153 to 160: BuyError, BuyFail, BuyRequest, BuySuccess, ItemPriceData,
    /// ItemsFetchRequest, RestoreRequest and uPacks. ValvaTorValidIapPacks sorts under V at 192 and
    /// is not in this run.
    /// </summary>
    public const int ValvaTorIapBuyError = 153;
    public const int ValvaTorIapBuyFail = 154;
    public const int ValvaTorIapBuyRequest = 155;
    public const int ValvaTorIapBuySuccess = 156;
    /// <summary>
    /// Pairs with the type ValvaTorIapItemPriceData, which has no suffix. It precedes
    /// ItemsFetchRequest (158) because after Item, p comes before s.
    /// </summary>
    public const int ValvaTorIapItemPriceData = 157;
    public const int ValvaTorIapItemsFetchRequest = 158;
    public const int ValvaTorIapRestoreRequest = 159;
    /// <summary>
    /// ValvaTorIapuPacks keeps this exact spelling in the constant, the name and the type.
    /// </summary>
    public const int ValvaTorIapuPacks = 160;
    public const int ValvaTorInterstitialAd = 161;
    public const int ValvaTorInterstitialAdManager = 162;
    public const int ValvaTorInterstitialShown = 163;
    public const int ValvaTorLogger = 164;
    public const int ValvaTorManager = 165;
    public const int ValvaTorPaidUser = 166;
    public const int ValvaTorPrivacyURL = 167;
    public const int ValvaTorPurchaseManager = 168;
    public const int ValvaTorPushManagerRegistered = 169;
    public const int ValvaTorPushNotificationManager = 170;
    public const int ValvaTorPushNotificationSubscribe = 171;
    public const int ValvaTorPushNotificationUnSubscribe = 172;
    /// <summary>
    /// Precedes ValvaTorRateMe (174) for the same reason LocalNotification follows
    /// LocalNotificationCancel: ValvaTorRateMeClosedComponent sorts before ValvaTorRateMeComponent,
    /// l before o. The RateMe entries occupy 173 to 178.
    /// </summary>
    public const int ValvaTorRateMeClosed = 173;
    public const int ValvaTorRateMe = 174;
    public const int ValvaTorRateMeDontLike = 175;
    public const int ValvaTorRateMeLater = 176;
    public const int ValvaTorRateMeNow = 177;
    public const int ValvaTorRateMeShownInSession = 178;
    /// <summary>
    /// Pairs with the type ValvaTorReadyToLoadGame, which has no suffix. It follows
    /// RateMeShownInSession (178) because rat sorts before rea.
    /// </summary>
    public const int ValvaTorReadyToLoadGame = 179;
    /// <summary>
    /// The Reward entries fill 180 to 187. RewardAdFetched precedes RewardAdsFetchRequested because
    /// f comes before s after Ad. RewardAwarded (183) precedes RewardedAdManager (184) because a
    /// comes before e after Reward.
    /// </summary>
    public const int ValvaTorRewardAdFetched = 180;
    public const int ValvaTorRewardAdsFetchRequested = 181;
    public const int ValvaTorRewardAdsShow = 182;
    public const int ValvaTorRewardAwarded = 183;
    public const int ValvaTorRewardedAdManager = 184;
    public const int ValvaTorRewardNotAwarded = 185;
    public const int ValvaTorRewardOfferType = 186;
    public const int ValvaTorRewardTransaction = 187;
    /// <summary>
    /// ValvaTorSelectCountryCode (188) and ValvaTorCountryCodes (118) are separate indices with
    /// separate types, even though their names share the words.
    /// </summary>
    public const int ValvaTorSelectCountryCode = 188;
    public const int ValvaTorSendLogs = 189;
    public const int ValvaTorUserStateManager = 190;
    public const int ValvaTorUtilityManager = 191;
    public const int ValvaTorValidIapPacks = 192;
    public const int ValvaTorVideoGallery = 193;
    /// <summary>
    /// Last index of the ValvaTor block. Adding an entry inside the block means moving every later
    /// constant up by one, including the pair at 207 and 208, and shifting the entries of both
    /// arrays to match.
    /// </summary>
    public const int ValvaTorVideoGalleryManager = 194;
    public const int OpenFreeChest = 195;
    /// <summary>
    /// OpenPrivacyUrl (196) and ValvaTorPrivacyURL (167) are separate indices whose names also
    /// differ in the casing of Url, so exact-text searches must match each one.
    /// </summary>
    public const int OpenPrivacyUrl = 196;
    public const int OpenUrl = 197;
    public const int OutgameTutorialSeenThisRound = 198;
    public const int OverrideBalancingConfiguration = 199;
    public const int PassLevelAction = 200;
    public const int PendingAsyncRequests = 201;
    public const int PlayCharacterSoundEffect = 202;
    /// <summary>
    /// Sits among the Play sound entries because, ignoring case, PlayCharacterSoundEffect,
    /// PlayerLevelUp and PlayLoopSoundEffect compare c, e, l after Play. EventLevelUp (63) is a
    /// separate index.
    /// </summary>
    public const int PlayerLevelUp = 203;
    public const int PlayLoopSoundEffect = 204;
    public const int PlayMusic = 205;
    public const int PlayRaccoonSoundEffect = 206;
    /// <summary>
    /// ValvaTorConfigItems and ValvaTorExtConfig break the alphabetical run between
    /// PlayRaccoonSoundEffect and PlaySoundEffect. Their types are the only ones written with the
    /// Selrolor.MinisRun namespace prefix. Sorting these lines alphabetically without renumbering
    /// would break the index-to-type pairing. Renumbering requires moving the matching entries in
    /// both arrays.
    /// </summary>
    public const int ValvaTorConfigItems = 207;
    public const int ValvaTorExtConfig = 208;
    /// <summary>
    /// Takes 209 because 207 and 208 belong to the namespaced pair above. In both arrays its entry
    /// is the third after PlayRaccoonSoundEffect, not the next one.
    /// </summary>
    public const int PlaySoundEffect = 209;
    public const int PreviousScreen = 210;
    /// <summary>
    /// Reads Legacy, while the next entry reads Legal. Both are spelled as shown in all three
    /// places, and Legacy sorts first because c comes before l.
    /// </summary>
    public const int PrivacyAndLegacyBalancingData = 211;
    public const int PrivacyAndLegalClickedEventToBeSent = 212;
    public const int ProgressBeforeLastUpdate = 213;
    public const int QuitGameConfirm = 214;
    public const int QuitGamePopupHide = 215;
    public const int QuitGamePopupShow = 216;
    /// <summary>
    /// LocalUserState (95), RemoteUserState (217), ReplaceUserState (219), InitLocalUserState (80)
    /// and the UserState entries from 271 to 276 are separate indices, scattered by first letter.
    /// </summary>
    public const int RemoteUserState = 217;
    public const int ReplaceTargetEvent = 218;
    public const int ReplaceUserState = 219;
    public const int RestoreSettingsBalancingData = 220;
    /// <summary>
    /// Lies outside the ValvaTor block and is distinct from both ValvaTorRewardTransaction (187)
    /// and TransactionBegin (237).
    /// </summary>
    public const int RewardVideoBeginTransaction = 221;
    public const int SavedData = 222;
    public const int Session = 223;
    public const int ShopIAPsBalancingData = 224;
    public const int ShopSoftCurrencyPacksData = 225;
    /// <summary>
    /// ShowHandAciton, SoftCurrnecyPrice (228) and WorldSelectUnlockingAnimationStoped (277) keep
    /// these spellings in the constant, the name string and the type. A text search for
    /// SoftCurrency finds BoughtSoftCurrency (21) and ShopSoftCurrencyPacksData (225) but not index
    /// 228.
    /// </summary>
    public const int ShowHandAciton = 226;
    public const int ShowScreenAction = 227;
    public const int SoftCurrnecyPrice = 228;
    public const int SpecialOffer = 229;
    public const int SpecialOffersBalancingData = 230;
    public const int StaminaSettingsBalancingData = 231;
    public const int StopLoopSoundEffect = 232;
    public const int StopMusic = 233;
    public const int StringData = 234;
    public const int ToLoad = 235;
    public const int ToSave = 236;
    /// <summary>
    /// Transaction entries fill 237 to 248. TransactionCallback (238), TransactionImage (242),
    /// TransactionName (243) and TransactionOrigin (245) pair with types without the Component
    /// suffix, interleaved with types that have it.
    /// </summary>
    public const int TransactionBegin = 237;
    public const int TransactionCallback = 238;
    public const int TransactionComplete = 239;
    public const int Transaction = 240;
    public const int TransactionGranted = 241;
    public const int TransactionImage = 242;
    public const int TransactionName = 243;
    public const int TransactionNotValidated = 244;
    public const int TransactionOrigin = 245;
    public const int TransactionProposeExchangeIfNeeded = 246;
    public const int TransactionRequireConfirmation = 247;
    public const int TransactionValidated = 248;
    public const int TransitionInformation = 249;
    public const int TrophyLevelsBalancingData = 250;
    /// <summary>
    /// TrophyLevelsBalancingData, TrophyProgression and TrophyProgressionUnlockedLevel take 250 to
    /// 252. GrantTrophyScore sorts under G at 75, away from this run.
    /// </summary>
    public const int TrophyProgression = 251;
    public const int TrophyProgressionUnlockedLevel = 252;
    /// <summary>
    /// Tutorial entries fill 253 to 267, fifteen indices. OutgameTutorialSeenThisRound (198),
    /// EventTutorialBegin (66) and EventTutorialComplete (67) sort elsewhere under their own first
    /// letters.
    /// </summary>
    public const int TutorialActiveStep = 253;
    public const int Tutorial = 254;
    /// <summary>
    /// TutorialDisabled (255) precedes TutorialDisableStep (256) because, comparing
    /// TutorialDisabledComponent with TutorialDisableStepComponent, d comes before S when case is
    /// ignored.
    /// </summary>
    public const int TutorialDisabled = 255;
    public const int TutorialDisableStep = 256;
    public const int TutorialEnableStep = 257;
    public const int TutorialInitialized = 258;
    public const int TutorialOutgameUnlockLevelsBalancingData = 259;
    public const int TutorialPossibleGroups = 260;
    public const int TutorialSkipStep = 261;
    public const int TutorialStepDisableTriggered = 262;
    public const int TutorialStepEnableTriggered = 263;
    public const int TutorialStepsQueue = 264;
    /// <summary>
    /// Pairs with the type TutorialTargetElement, which has no suffix. It sits between StepsQueue
    /// and TriggersList because, after Tutorial, s comes before t, and then a comes before r.
    /// </summary>
    public const int TutorialTargetElement = 265;
    public const int TutorialTriggersList = 266;
    public const int TutorialTriggerTriggered = 267;
    public const int UDIDHash = 268;
    public const int UpgradeCharacter = 269;
    public const int UpgradeCompanion = 270;
    public const int UserStateData = 271;
    public const int UserStateRacesFromLastUpdate = 272;
    public const int UserStateSendUpdate = 273;
    public const int UserStateShow = 274;
    public const int UserStateSolveConflict = 275;
    /// <summary>
    /// Pairs with the type UserStateTryStartNewGame, which has no suffix, and closes the UserState
    /// run from 271 to 276.
    /// </summary>
    public const int UserStateTryStartNewGame = 276;
    public const int WorldSelectUnlockingAnimationStoped = 277;
    /// <summary>
    /// Highest index, so its name and type are the final entries of both arrays. A component added
    /// after it would take 279 and require raising TotalComponents.
    /// </summary>
    public const int WorldSkinsBalancingData = 278;

    /// <summary>
    /// A count, not an index. Valid indices run from 0 to 278, so indexing either array with this
    /// value throws IndexOutOfRangeException. It equals the highest index plus one only because the
    /// values leave no gaps. Any buffer sized from it in another assembly keeps 279 until that
    /// assembly is rebuilt.
    /// </summary>
    public const int TotalComponents = 279;

    /// <summary>
    /// Display names indexed by the constants above, used where a component index must be turned
    /// into readable text. The array has exactly TotalComponents (279) entries. Entry i is the name
    /// of the constant whose value is i, for example componentNames[117] is "ValvaTor" and
    /// componentNames[207] is "ValvaTorConfigItems". The strings follow the constant names, not the
    /// type names, so types such as BoughtEnergyFullRefill or FreeChest appear here without any
    /// suffix to remove. Being readonly only fixes the array reference; its elements can still be
    /// assigned, and doing so changes the names every user of this table sees.
    /// </summary>
    public static readonly string[] componentNames = {
        "AbilitiesBalancingData",
        "ActionDelay",
        "ActiveScreen",
        "AddTargetEvent",
        "BalancingData",
        "BalancingDataOverrideConfig",
        "BannerCallbacksHandler",
        "BannerLoaded",
        "BannerShown",
        "Boolean",
        "BoughtCharacterUpgrade",
        "BoughtChest",
        "BoughtChestPrepared",
        "BoughtCompanionUpgrade",
        "BoughtDailyMissionExchange",
        "BoughtEnergyFullRefill",
        "BoughtEnergyOneLifeRefill",
        "BoughtHardCurrency",
        "BoughtPlayerRelay",
        "BoughtPlayerResurect",
        "BoughtPlayerRevive",
        "BoughtSoftCurrency",
        "BoughtUnlockCharacter",
        "BoughtUnlockCompanion",
        "ChangeTimeScale",
        "ChapterBalancingData",
        "CharacterPartsPrice",
        "CharacterSelected",
        "CharacterStaticBalancingData",
        "CharacterToBuy",
        "CharacterToFocusInSelection",
        "CharacterUpgradesBalancingData",
        "ChestPurchaseLimitCheck",
        "ChinaBuild",
        "CloseScreenAction",
        "CompanionPartsPrice",
        "CompanionSelected",
        "CompanionsStaticBalancingData",
        "CompanionsUpgradesBalancingData",
        "CompanionToFocusInSelection",
        "CurrentProgress",
        "CurrentRealTime",
        "CurrentTimeListener",
        "DailyMissionChestStateUpdate",
        "DailyMissionClaimUpdate",
        "DailyMissionExchange",
        "DailyMissionProgressUpdate",
        "DailyMissionRefresh",
        "DailyMissionsAnimateDone",
        "DailyMissionsBalancingData",
        "DailyMissionsCollection",
        "DateTime",
        "Destroyed",
        "DifficultyLevelsSettingsBalancingData",
        "DisplayLockLayerAction",
        "EndlessStagesBalancingData",
        "EulaClickedEventToBeSent",
        "EventAchievementComplete",
        "EventCustom",
        "EventCustomSend",
        "EventEarnVirtualCurrency",
        "EventInAppPurchase",
        "EventLevelComplete",
        "EventLevelUp",
        "EventSelectContent",
        "EventSpendVirtualCurrency",
        "EventTutorialBegin",
        "EventTutorialComplete",
        "FindTargetAction",
        "ForceIngameSkin",
        "FreeChest",
        "FreePrice",
        "GameFirstLaunch",
        "GatchaBalancingData",
        "GoBackAction",
        "GrantTrophyScore",
        "HardCurrencyPrice",
        "HiglightTargetAction",
        "InitConfigData",
        "InitialStartSceneDisplayed",
        "InitLocalUserState",
        "Integer",
        "Label",
        "LastLoggedScreen",
        "LastSceneFramesCount",
        "LastSceneTransitionTime",
        "LevelCompleted",
        "LoadingScreenSelectedCharacter",
        "LocalNotificationBackToGame",
        "LocalNotificationBalancingData",
        "LocalNotificationCancel",
        "LocalNotification",
        "LocalNotificationDailyMissionsRefresh",
        "LocalNotificationFreeChest",
        "LocalNotificationSchedule",
        "LocalUserState",
        "LogValvaTorIapBuyRequest",
        "MissionBalancigDataTokensInfo",
        "MissionBalancingData",
        "MissionChestsBalancingData",
        "MoveTargetToTopAction",
        "MuteMusic",
        "MuteSound",
        "MuteSoundSource",
        "Name",
        "NewEndlessRunDone",
        "NewLevelUnlocked",
        "ValvaTorAdTracking",
        "ValvaTorAgeGateDecider",
        "ValvaTorAgeGateManager",
        "ValvaTorAgeGateSelected",
        "ValvaTorAgeGateShow",
        "ValvaTorAutoNewsRequest",
        "ValvaTorBalancingData",
        "ValvaTorBannerAdManager",
        "ValvaTorBannerAdShow",
        "ValvaTorCall",
        "ValvaTor",
        "ValvaTorCountryCodes",
        "ValvaTorCrossPromo",
        "ValvaTorCrossPromoManager",
        "ValvaTorData",
        "ValvaTorDataManager",
        "ValvaTorEventManager",
        "ValvaTorForceAgeGate",
        "ValvaTorForceCheckProcessed",
        "ValvaTorForceGdpr",
        "ValvaTorGateDone",
        "ValvaTorGdprAdProviders",
        "ValvaTorGdprAdProvidersFetch",
        "ValvaTorGdprAdProvidersSelectAll",
        "ValvaTorGdprAdProvidersSubmitSelection",
        "ValvaTorGdprAdProvidersUnSelectAll",
        "ValvaTorGdprCheck",
        "ValvaTorGdprConsentAccepted",
        "ValvaTorGdprConsentDeclined",
        "ValvaTorGdprConsentMustShow",
        "ValvaTorGdprConsentPrefSelected",
        "ValvaTorGdprConsentRequired",
        "ValvaTorGdprConsentShow",
        "ValvaTorGdprDone",
        "ValvaTorGdprEnableAdProvider",
        "ValvaTorGdprManager",
        "ValvaTorGdprProvidersSendRequest",
        "ValvaTorGdprRequest",
        "ValvaTorGdprShowAdProvidersSelection",
        "ValvaTorGdprShowConsentTool",
        "ValvaTorGdprShowConsentToolType",
        "ValvaTorGdprShowDecider",
        "ValvaTorGdprShowFromSetting",
        "ValvaTorGenderGateSelected",
        "ValvaTorGenderGateShow",
        "ValvaTorGridDownloaded",
        "ValvaTorIapBuyError",
        "ValvaTorIapBuyFail",
        "ValvaTorIapBuyRequest",
        "ValvaTorIapBuySuccess",
        "ValvaTorIapItemPriceData",
        "ValvaTorIapItemsFetchRequest",
        "ValvaTorIapRestoreRequest",
        "ValvaTorIapuPacks",
        "ValvaTorInterstitialAd",
        "ValvaTorInterstitialAdManager",
        "ValvaTorInterstitialShown",
        "ValvaTorLogger",
        "ValvaTorManager",
        "ValvaTorPaidUser",
        "ValvaTorPrivacyURL",
        "ValvaTorPurchaseManager",
        "ValvaTorPushManagerRegistered",
        "ValvaTorPushNotificationManager",
        "ValvaTorPushNotificationSubscribe",
        "ValvaTorPushNotificationUnSubscribe",
        "ValvaTorRateMeClosed",
        "ValvaTorRateMe",
        "ValvaTorRateMeDontLike",
        "ValvaTorRateMeLater",
        "ValvaTorRateMeNow",
        "ValvaTorRateMeShownInSession",
        "ValvaTorReadyToLoadGame",
        "ValvaTorRewardAdFetched",
        "ValvaTorRewardAdsFetchRequested",
        "ValvaTorRewardAdsShow",
        "ValvaTorRewardAwarded",
        "ValvaTorRewardedAdManager",
        "ValvaTorRewardNotAwarded",
        "ValvaTorRewardOfferType",
        "ValvaTorRewardTransaction",
        "ValvaTorSelectCountryCode",
        "ValvaTorSendLogs",
        "ValvaTorUserStateManager",
        "ValvaTorUtilityManager",
        "ValvaTorValidIapPacks",
        "ValvaTorVideoGallery",
        "ValvaTorVideoGalleryManager",
        "OpenFreeChest",
        "OpenPrivacyUrl",
        "OpenUrl",
        "OutgameTutorialSeenThisRound",
        "OverrideBalancingConfiguration",
        "PassLevelAction",
        "PendingAsyncRequests",
        "PlayCharacterSoundEffect",
        "PlayerLevelUp",
        "PlayLoopSoundEffect",
        "PlayMusic",
        "PlayRaccoonSoundEffect",
        "ValvaTorConfigItems",
        "ValvaTorExtConfig",
        "PlaySoundEffect",
        "PreviousScreen",
        "PrivacyAndLegacyBalancingData",
        "PrivacyAndLegalClickedEventToBeSent",
        "ProgressBeforeLastUpdate",
        "QuitGameConfirm",
        "QuitGamePopupHide",
        "QuitGamePopupShow",
        "RemoteUserState",
        "ReplaceTargetEvent",
        "ReplaceUserState",
        "RestoreSettingsBalancingData",
        "RewardVideoBeginTransaction",
        "SavedData",
        "Session",
        "ShopIAPsBalancingData",
        "ShopSoftCurrencyPacksData",
        "ShowHandAciton",
        "ShowScreenAction",
        "SoftCurrnecyPrice",
        "SpecialOffer",
        "SpecialOffersBalancingData",
        "StaminaSettingsBalancingData",
        "StopLoopSoundEffect",
        "StopMusic",
        "StringData",
        "ToLoad",
        "ToSave",
        "TransactionBegin",
        "TransactionCallback",
        "TransactionComplete",
        "Transaction",
        "TransactionGranted",
        "TransactionImage",
        "TransactionName",
        "TransactionNotValidated",
        "TransactionOrigin",
        "TransactionProposeExchangeIfNeeded",
        "TransactionRequireConfirmation",
        "TransactionValidated",
        "TransitionInformation",
        "TrophyLevelsBalancingData",
        "TrophyProgression",
        "TrophyProgressionUnlockedLevel",
        "TutorialActiveStep",
        "Tutorial",
        "TutorialDisabled",
        "TutorialDisableStep",
        "TutorialEnableStep",
        "TutorialInitialized",
        "TutorialOutgameUnlockLevelsBalancingData",
        "TutorialPossibleGroups",
        "TutorialSkipStep",
        "TutorialStepDisableTriggered",
        "TutorialStepEnableTriggered",
        "TutorialStepsQueue",
        "TutorialTargetElement",
        "TutorialTriggersList",
        "TutorialTriggerTriggered",
        "UDIDHash",
        "UpgradeCharacter",
        "UpgradeCompanion",
        "UserStateData",
        "UserStateRacesFromLastUpdate",
        "UserStateSendUpdate",
        "UserStateShow",
        "UserStateSolveConflict",
        "UserStateTryStartNewGame",
        "WorldSelectUnlockingAnimationStoped",
        "WorldSkinsBalancingData"
    };

    /// <summary>
    /// Component types indexed by the constants above. The array has exactly TotalComponents (279)
    /// entries, and entry i is the type stored at index i. Examples are componentTypes[0] =
    /// AbilitiesBalancingDataComponent and componentTypes[278] = WorldSkinsBalancingDataComponent.
    /// Entitas uses this table to match a component's index to its type. A type listed twice, or at
    /// the wrong position, makes lookups by index return or create a component of the wrong type.
    /// Some entries, such as BoughtPlayerRevive, GameFirstLaunch, ValvaTorReadyToLoadGame and
    /// UserStateTryStartNewGame, are named without the Component suffix. They still pair with the
    /// constant of the same stem. Two entries are written with the Selrolor.MinisRun namespace
    /// prefix at positions 207 and 208; all others are named without a namespace. Readonly fixes
    /// only the reference, not the elements.
    /// </summary>
    public static readonly System.Type[] componentTypes = {
        typeof(AbilitiesBalancingDataComponent),
        typeof(ActionDelayComponent),
        typeof(ActiveScreenComponent),
        typeof(AddTargetEventComponent),
        typeof(BalancingDataComponent),
        typeof(BalancingDataOverrideConfigComponent),
        typeof(BannerCallbacksHandlerComponent),
        typeof(BannerLoadedComponent),
        typeof(BannerShownComponent),
        typeof(BooleanComponent),
        typeof(BoughtCharacterUpgradeComponent),
        typeof(BoughtChestComponent),
        typeof(BoughtChestPreparedComponent),
        typeof(BoughtCompanionUpgradeComponent),
        typeof(BoughtDailyMissionExchangeComponent),
        typeof(BoughtEnergyFullRefill),
        typeof(BoughtEnergyOneLifeRefill),
        typeof(BoughtHardCurrencyComponent),
        typeof(BoughtPlayerRelay),
        typeof(BoughtPlayerResurect),
        typeof(BoughtPlayerRevive),
        typeof(BoughtSoftCurrencyComponent),
        typeof(BoughtUnlockCharacterComponent),
        typeof(BoughtUnlockCompanionComponent),
        typeof(ChangeTimeScaleComponent),
        typeof(ChapterBalancingDataComponent),
        typeof(CharacterPartsPriceComponent),
        typeof(CharacterSelectedComponent),
        typeof(CharacterStaticBalancingDataComponent),
        typeof(CharacterToBuyComponent),
        typeof(CharacterToFocusInSelectionComponent),
        typeof(CharacterUpgradesBalancingDataComponent),
        typeof(ChestPurchaseLimitCheckComponent),
        typeof(ChinaBuildComponent),
        typeof(CloseScreenActionComponent),
        typeof(CompanionPartsPriceComponent),
        typeof(CompanionSelectedComponent),
        typeof(CompanionsStaticBalancingDataComponent),
        typeof(CompanionsUpgradesBalancingDataComponent),
        typeof(CompanionToFocusInSelectionComponent),
        typeof(CurrentProgressComponent),
        typeof(CurrentRealTimeComponent),
        typeof(CurrentTimeListenerComponent),
        typeof(DailyMissionChestStateUpdateComponent),
        typeof(DailyMissionClaimUpdateComponent),
        typeof(DailyMissionExchangeComponent),
        typeof(DailyMissionProgressUpdateComponent),
        typeof(DailyMissionRefreshComponent),
        typeof(DailyMissionsAnimateDoneComponent),
        typeof(DailyMissionsBalancingDataComponent),
        typeof(DailyMissionsCollectionComponent),
        typeof(DateTimeComponent),
        typeof(DestroyedComponent),
        typeof(DifficultyLevelsSettingsBalancingDataComponent),
        typeof(DisplayLockLayerActionComponent),
        typeof(EndlessStagesBalancingDataComponent),
        typeof(EulaClickedEventToBeSentComponent),
        typeof(EventAchievementCompleteComponent),
        typeof(EventCustomComponent),
        typeof(EventCustomSendComponent),
        typeof(EventEarnVirtualCurrencyComponent),
        typeof(EventInAppPurchaseComponent),
        typeof(EventLevelCompleteComponent),
        typeof(EventLevelUpComponent),
        typeof(EventSelectContentComponent),
        typeof(EventSpendVirtualCurrencyComponent),
        typeof(EventTutorialBeginComponent),
        typeof(EventTutorialCompleteComponent),
        typeof(FindTargetActionComponent),
        typeof(ForceIngameSkinComponent),
        typeof(FreeChest),
        typeof(FreePriceComponent),
        typeof(GameFirstLaunch),
        typeof(GatchaBalancingDataComponent),
        typeof(GoBackActionComponent),
        typeof(GrantTrophyScoreComponent),
        typeof(HardCurrencyPriceComponent),
        typeof(HiglightTargetActionComponent),
        typeof(InitConfigDataComponent),
        typeof(InitialStartSceneDisplayed),
        typeof(InitLocalUserStateComponent),
        typeof(IntegerComponent),
        typeof(LabelComponent),
        typeof(LastLoggedScreenComponent),
        typeof(LastSceneFramesCountComponent),
        typeof(LastSceneTransitionTimeComponent),
        typeof(LevelCompletedComponent),
        typeof(LoadingScreenSelectedCharacterComponent),
        typeof(LocalNotificationBackToGameComponent),
        typeof(LocalNotificationBalancingDataComponent),
        typeof(LocalNotificationCancelComponent),
        typeof(LocalNotificationComponent),
        typeof(LocalNotificationDailyMissionsRefreshComponent),
        typeof(LocalNotificationFreeChestComponent),
        typeof(LocalNotificationScheduleComponent),
        typeof(LocalUserStateComponent),
        typeof(LogValvaTorIapBuyRequestComponent),
        typeof(MissionBalancigDataTokensInfoComponent),
        typeof(MissionBalancingDataComponent),
        typeof(MissionChestsBalancingDataComponent),
        typeof(MoveTargetToTopActionComponent),
        typeof(MuteMusicComponent),
        typeof(MuteSoundComponent),
        typeof(MuteSoundSourceComponent),
        typeof(NameComponent),
        typeof(NewEndlessRunDoneComponent),
        typeof(NewLevelUnlockedComponent),
        typeof(ValvaTorAdTrackingComponent),
        typeof(ValvaTorAgeGateDeciderComponent),
        typeof(ValvaTorAgeGateManagerComponent),
        typeof(ValvaTorAgeGateSelectedComponent),
        typeof(ValvaTorAgeGateShowComponent),
        typeof(ValvaTorAutoNewsRequestComponent),
        typeof(ValvaTorBalancingDataComponent),
        typeof(ValvaTorBannerAdManagerComponent),
        typeof(ValvaTorBannerAdShowComponent),
        typeof(ValvaTorCallComponent),
        typeof(ValvaTorComponent),
        typeof(ValvaTorCountryCodes),
        typeof(ValvaTorCrossPromoComponent),
        typeof(ValvaTorCrossPromoManagerComponent),
        typeof(ValvaTorDataComponent),
        typeof(ValvaTorDataManagerComponent),
        typeof(ValvaTorEventManagerComponent),
        typeof(ValvaTorForceAgeGateComponent),
        typeof(ValvaTorForceCheckProcessedComponent),
        typeof(ValvaTorForceGdprComponent),
        typeof(ValvaTorGateDoneComponent),
        typeof(ValvaTorGdprAdProvidersComponent),
        typeof(ValvaTorGdprAdProvidersFetchComponent),
        typeof(ValvaTorGdprAdProvidersSelectAllComponent),
        typeof(ValvaTorGdprAdProvidersSubmitSelectionComponent),
        typeof(ValvaTorGdprAdProvidersUnSelectAllComponent),
        typeof(ValvaTorGdprCheckComponent),
        typeof(ValvaTorGdprConsentAcceptedComponent),
        typeof(ValvaTorGdprConsentDeclinedComponent),
        typeof(ValvaTorGdprConsentMustShowComponent),
        typeof(ValvaTorGdprConsentPrefSelectedComponent),
        typeof(ValvaTorGdprConsentRequiredComponent),
        typeof(ValvaTorGdprConsentShowComponent),
        typeof(ValvaTorGdprDoneComponent),
        typeof(ValvaTorGdprEnableAdProviderComponent),
        typeof(ValvaTorGdprManagerComponent),
        typeof(ValvaTorGdprProvidersSendRequestComponent),
        typeof(ValvaTorGdprRequestComponent),
        typeof(ValvaTorGdprShowAdProvidersSelectionComponent),
        typeof(ValvaTorGdprShowConsentToolComponent),
        typeof(ValvaTorGdprShowConsentToolTypeComponent),
        typeof(ValvaTorGdprShowDeciderComponent),
        typeof(ValvaTorGdprShowFromSettingComponent),
        typeof(ValvaTorGenderGateSelectedComponent),
        typeof(ValvaTorGenderGateShowComponent),
        typeof(ValvaTorGridDownloadedComponent),
        typeof(ValvaTorIapBuyErrorComponent),
        typeof(ValvaTorIapBuyFailComponent),
        typeof(ValvaTorIapBuyRequestComponent),
        typeof(ValvaTorIapBuySuccessComponent),
        typeof(ValvaTorIapItemPriceData),
        typeof(ValvaTorIapItemsFetchRequestComponent),
        typeof(ValvaTorIapRestoreRequestComponent),
        typeof(ValvaTorIapuPacksComponent),
        typeof(ValvaTorInterstitialAdComponent),
        typeof(ValvaTorInterstitialAdManagerComponent),
        typeof(ValvaTorInterstitialShownComponent),
        typeof(ValvaTorLoggerComponent),
        typeof(ValvaTorManagerComponent),
        typeof(ValvaTorPaidUserComponent),
        typeof(ValvaTorPrivacyURLComponent),
        typeof(ValvaTorPurchaseManagerComponent),
        typeof(ValvaTorPushManagerRegisteredComponent),
        typeof(ValvaTorPushNotificationManagerComponent),
        typeof(ValvaTorPushNotificationSubscribeComponent),
        typeof(ValvaTorPushNotificationUnSubscribeComponent),
        typeof(ValvaTorRateMeClosedComponent),
        typeof(ValvaTorRateMeComponent),
        typeof(ValvaTorRateMeDontLikeComponent),
        typeof(ValvaTorRateMeLaterComponent),
        typeof(ValvaTorRateMeNowComponent),
        typeof(ValvaTorRateMeShownInSessionComponent),
        typeof(ValvaTorReadyToLoadGame),
        typeof(ValvaTorRewardAdFetchedComponent),
        typeof(ValvaTorRewardAdsFetchRequestedComponent),
        typeof(ValvaTorRewardAdsShowComponent),
        typeof(ValvaTorRewardAwardedComponent),
        typeof(ValvaTorRewardedAdManagerComponent),
        typeof(ValvaTorRewardNotAwardedComponent),
        typeof(ValvaTorRewardOfferTypeComponent),
        typeof(ValvaTorRewardTransactionComponent),
        typeof(ValvaTorSelectCountryCodeComponent),
        typeof(ValvaTorSendLogsComponent),
        typeof(ValvaTorUserStateManagerComponent),
        typeof(ValvaTorUtilityManagerComponent),
        typeof(ValvaTorValidIapPacksComponent),
        typeof(ValvaTorVideoGalleryComponent),
        typeof(ValvaTorVideoGalleryManagerComponent),
        typeof(OpenFreeChestComponent),
        typeof(OpenPrivacyUrlComponent),
        typeof(OpenUrlComponent),
        typeof(OutgameTutorialSeenThisRoundComponent),
        typeof(OverrideBalancingConfigurationComponent),
        typeof(PassLevelActionComponent),
        typeof(PendingAsyncRequestsComponent),
        typeof(PlayCharacterSoundEffectComponent),
        typeof(PlayerLevelUpComponent),
        typeof(PlayLoopSoundEffectComponent),
        typeof(PlayMusicComponent),
        typeof(PlayRaccoonSoundEffectComponent),
        typeof(Selrolor.MinisRun.ValvaTorConfigItemsComponent),
        typeof(Selrolor.MinisRun.ValvaTorExtConfigComponent),
        typeof(PlaySoundEffectComponent),
        typeof(PreviousScreenComponent),
        typeof(PrivacyAndLegacyBalancingDataComponent),
        typeof(PrivacyAndLegalClickedEventToBeSentComponent),
        typeof(ProgressBeforeLastUpdateComponent),
        typeof(QuitGameConfirmComponent),
        typeof(QuitGamePopupHideComponent),
        typeof(QuitGamePopupShowComponent),
        typeof(RemoteUserStateComponent),
        typeof(ReplaceTargetEventComponent),
        typeof(ReplaceUserStateComponent),
        typeof(RestoreSettingsBalancingDataComponent),
        typeof(RewardVideoBeginTransactionComponent),
        typeof(SavedDataComponent),
        typeof(SessionComponent),
        typeof(ShopIAPsBalancingDataComponent),
        typeof(ShopSoftCurrencyPacksDataComponent),
        typeof(ShowHandAcitonComponent),
        typeof(ShowScreenActionComponent),
        typeof(SoftCurrnecyPriceComponent),
        typeof(SpecialOfferComponent),
        typeof(SpecialOffersBalancingDataComponent),
        typeof(StaminaSettingsBalancingDataComponent),
        typeof(StopLoopSoundEffectComponent),
        typeof(StopMusicComponent),
        typeof(StringDataComponent),
        typeof(ToLoadComponent),
        typeof(ToSaveComponent),
        typeof(TransactionBeginComponent),
        typeof(TransactionCallback),
        typeof(TransactionCompleteComponent),
        typeof(TransactionComponent),
        typeof(TransactionGrantedComponent),
        typeof(TransactionImage),
        typeof(TransactionName),
        typeof(TransactionNotValidatedComponent),
        typeof(TransactionOrigin),
        typeof(TransactionProposeExchangeIfNeededComponent),
        typeof(TransactionRequireConfirmationComponent),
        typeof(TransactionValidatedComponent),
        typeof(TransitionInformationComponent),
        typeof(TrophyLevelsBalancingDataComponent),
        typeof(TrophyProgressionComponent),
        typeof(TrophyProgressionUnlockedLevelComponent),
        typeof(TutorialActiveStepComponent),
        typeof(TutorialComponent),
        typeof(TutorialDisabledComponent),
        typeof(TutorialDisableStepComponent),
        typeof(TutorialEnableStepComponent),
        typeof(TutorialInitializedComponent),
        typeof(TutorialOutgameUnlockLevelsBalancingDataComponent),
        typeof(TutorialPossibleGroupsComponent),
        typeof(TutorialSkipStepComponent),
        typeof(TutorialStepDisableTriggeredComponent),
        typeof(TutorialStepEnableTriggeredComponent),
        typeof(TutorialStepsQueueComponent),
        typeof(TutorialTargetElement),
        typeof(TutorialTriggersListComponent),
        typeof(TutorialTriggerTriggeredComponent),
        typeof(UDIDHashComponent),
        typeof(UpgradeCharacterComponent),
        typeof(UpgradeCompanionComponent),
        typeof(UserStateDataComponent),
        typeof(UserStateRacesFromLastUpdateComponent),
        typeof(UserStateSendUpdateComponent),
        typeof(UserStateShowComponent),
        typeof(UserStateSolveConflictComponent),
        typeof(UserStateTryStartNewGame),
        typeof(WorldSelectUnlockingAnimationStopedComponent),
        typeof(WorldSkinsBalancingDataComponent)
    };
}
