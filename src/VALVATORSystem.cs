/// <summary>
/// First level Singleton for the VALVATOR feature systems.
/// Manager must be initialized before first systems runs to prepare it for use.
/// This system must be outside of Init feature.
/// </summary>
public sealed class VALVATORSystem : Feature {

    /// <summary>
    /// Systems run in the order they are added. Init and configuration come first, and
    /// ValvaTorDestroySystem runs last so the other systems see this frame's entities before cleanup.
    /// </summary>
    public VALVATORSystem(Contexts contexts) : base("VALVATOR Systems") {
        // Add systems here.
        //INIT
        Add(new Selrolor.MinisRun.ValvaTorManagerInitializeSystem(contexts));
        Add(new ValvaTorDataSystem(contexts));
        Add(new Selrolor.MinisRun.ValvaTorConfigurationInitSystem(contexts));
        Add(new Selrolor.MinisRun.VALVATORExtendedConfigInitSystem(contexts));
        // User state systems follow configuration, so the SDK is configured before any state is
        // sent.
        Add(new Selrolor.MinisRun.ValvaTorConfigurationUpdateSystem(contexts));
        //USER STATE
        Add(new Selrolor.MinisRun.VALVATORUserStateInitSystem(contexts));
        Add(new Selrolor.MinisRun.VALVATORUserStateSendInitialStateSystem(contexts));
        Add(new Selrolor.MinisRun.LogRestoreProgressSystem(contexts));
        Add(new Selrolor.MinisRun.VALVATORUserStateConflictSolverSystem(contexts));
        Add(new Selrolor.MinisRun.VALVATORUserStateUpdateAfterSignificantChangeSystem(contexts));
        Add(new Selrolor.MinisRun.VALVATORUserStateUpdateAfterLeavingScreenSystem(contexts));
        Add(new Selrolor.MinisRun.VALVATORUserStateUpdateAfterChangingSceneSystem(contexts));
        Add(new Selrolor.MinisRun.VALVATORUserStateUpdateAfterRacesSystem(contexts));
        Add(new Selrolor.MinisRun.VALVATORUserStateSendUpdateSystem(contexts));
        //AD's
        Add(new VALVATOR.ValvaTorRewardValidationSystem(contexts));
		Add(new VALVATOR.ValvaTorRewardAdCloseSystem(contexts));

#region INTERSTITIALS

        Add(new Selrolor.MinisRun.NewSceneInterstitialSystem(contexts));
        Add(new Selrolor.MinisRun.ScreenChangedInterstitialSystem(contexts));
#endregion

#region BANNERS

        // The banner requesters are added before ValvaTorBannerAdSystem, so requests made this frame
        // are picked up by its collector. DisableBannerAdSystem comes after it.
        Add(new Selrolor.MinisRun.NewSceneBannerSystem(contexts));
        Add(new Selrolor.MinisRun.ScreenChangedBannerSystem(contexts));
        Add(new ValvaTorBannerAdSystem(contexts));
        Add(new Selrolor.MinisRun.DisableBannerAdSystem(contexts));
#endregion

        Add(new VALVATOR.ValvaTorInterstitialAdSystem(contexts));
        Add(new Selrolor.MinisRun.ValvaTorAutoNewsShowSystem(contexts));
        Add(new ValvaTorCrossPromoSystem(contexts));
        Add(new VALVATOR.ValvaTorRewardAdSystem(contexts));
        Add(new ValvaTorVideoGallerySystem(contexts));
        Add(new ValvaTorUIModifierSystem(contexts));
        //GDPR
        Add(new Selrolor.MinisRun.ValvaTorPrivacyExplanationShowSystem(contexts));
        Add(new Selrolor.MinisRun.ValvaTorForceCheckSystem(contexts));
        //GATE
        Add(new Selrolor.MinisRun.ValvaTorAgeGateDeciderSystem(contexts));
        Add(new Selrolor.MinisRun.ValvaTorAgeGateSystem(contexts));
        Add(new Selrolor.MinisRun.ValvaTorGenderGateSystem(contexts));
        //GDPR
        Add(new Selrolor.MinisRun.ValvaTorGdprAdsDataProviderSystem(contexts));
        Add(new Selrolor.MinisRun.ValvaTorGdprShowDeciderSystem(contexts));
        Add(new Selrolor.MinisRun.ValvaTorGdprOptOutDeciderSystem(contexts));
        Add(new Selrolor.MinisRun.ValvaTorGdprSystem(contexts));
        Add(new Selrolor.MinisRun.ValvaTorGdprShowSystem(contexts));
        Add(new Selrolor.MinisRun.ValvaTorForceShowSystem(contexts));
        Add(new Selrolor.MinisRun.ValvaTorGdprShowDoneSystem(contexts));
        Add(new Selrolor.MinisRun.ValvaTorFinishForceGdprSystem(contexts));

        //IAP
        Add(new VALVATOR.ValvaTorPurchaseSystem(contexts));
        Add(new VALVATOR.ValvaTorIapInitializeSystem(contexts));
        Add(new VALVATOR.ValvaTorPurchaseValidationSystem(contexts));
        Add(new Selrolor.MinisRun.PaidUserUpdateSystem(contexts));
        //RATE ME
        Add(new Selrolor.MinisRun.ValvaTorRateMePopupShowSystem(contexts));
        Add(new VALVATOR.ValvaTorRateMeSystem(contexts));

#region AD TRACKING
        Add(new Selrolor.MinisRun.ValvaTorAdTrackingSystem(contexts));
        Add(new Selrolor.MinisRun.ValvaTorAdTrackingEnableSystem(contexts));
#endregion
        // The broadcaster runs before ValvaTorCountryCodeSystem.
        Add(new Selrolor.MinisRun.ValvaTorCountryCodeBroadcastSystem(contexts));
        Add(new ValvaTorCountryCodeSystem(contexts));
        Add(new Selrolor.MinisRun.ValvaTorPrivacyPolicyShowSystem(contexts));
        //PUSH
        Add(new Selrolor.MinisRun.ValvaTorPushNotificationSystem(contexts));
        Add(new Selrolor.MinisRun.ValvaTorPushNotificationStatusUpdaterSystem(contexts));
        //WEB VIEW
        Add(new Selrolor.MinisRun.ValvaTorWebViewSystem(contexts));
        //EVENTS
#region EVENTS

        Add(new Selrolor.MinisRun.LogGDPRSystems(contexts));
		Add(new Selrolor.MinisRun.ValvaTorEventsSystem(contexts));
		Add(new Selrolor.MinisRun.ValvaTorSendLogsSystem(contexts));
#endregion
		Add(new Selrolor.MinisRun.ValvaTorDestroySystem(contexts));
	}
}
