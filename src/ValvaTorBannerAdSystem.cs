/*
 * Sets up banner ads and switches the banner to each requested screen. Setup needs the valvaTor
 * entity ready to load the game, save data loaded, the EndTutorial level unlocked, a user who has
 * not paid, and no existing callbacks handler. Setup is tried in Initialize and again when save
 * data finishes loading. Setup marks isBannerLoaded and adds the callbacks handler, and only after
 * that do ValvaTorBannerAdShow requests reach the banner manager.
 */
using System.Collections.Generic;
using Entitas;
using VALVATOR.O7ADSDK;
using UnityEngine;

public sealed class ValvaTorBannerAdSystem : ReactiveSystem <StateEntity>, IInitializeSystem, ITearDownSystem, ISaveDataLoadedListener {
	private readonly StateContext stateContext;

	private readonly UIContext uiContext;

	public ValvaTorBannerAdSystem (Contexts contexts) : base(contexts.state) {
		stateContext = contexts.state;
		uiContext = contexts.uI;
	}

	private O7ADBannerAdManager bannerAdManager {
		get {
			return stateContext.valvaTorEntity.valvaTorBannerAdManager.Manager;
		}
	}

	/// <summary>
	/// The flag is static, so every instance shares the loaded state and it is kept when the system
	/// is built again.
	/// </summary>
	private static bool dataLoaded = false;

	public void Initialize() {
		// Registers this system as a save-data listener through a UI entity, so OnDataLoaded can
		// retry setup later.
		UIEntity dataListenerUiEntity = uiContext.CreateEntity();
		dataListenerUiEntity.AddSaveDataLoadedListener(this);

		if (CanInitialize()) {
			InitializeBanners();
		}
	}

	public void OnDataLoaded() {
		dataLoaded = true;

		if (CanInitialize()) {
			InitializeBanners();
		}
	}

	public void TearDown() {
		// The banner is switched away at teardown only if setup added a handler.
		if (stateContext.valvaTorEntity.hasBannerCallbacksHandler) {
			// Remove banner.
			SwitchBanner("Undefined");
		}
	}

	protected override ICollector<StateEntity> GetTrigger(IContext<StateEntity> context) {
		return context.CreateCollector(StateMatcher.ValvaTorBannerAdShow.Added());
	}

	protected override bool Filter(StateEntity entity) {
		return entity.hasValvaTorBannerAdShow && stateContext.valvaTorEntity.hasBannerCallbacksHandler && stateContext.valvaTorEntity.isBannerLoaded;
	}

	protected override void Execute(List<StateEntity> entities) {
		foreach (StateEntity entity in entities) {
			SwitchBanner(entity.valvaTorBannerAdShow.screenId);
		}
	}

	private bool CanInitialize() {
		// The handler check stops a second successful check from adding another handler.
		return !stateContext.valvaTorEntity.hasBannerCallbacksHandler
				&& stateContext.valvaTorEntity.isValvaTorReadyToLoadGame
				&& dataLoaded
				&& Selrolor.MinisRun.TutorialHelpers.IsTutorialLevelUnlocked(TutorialOutgameLevel.EndTutorial)
				&& !stateContext.valvaTorEntity.isValvaTorPaidUser;
	}

	private void InitializeBanners() {
		stateContext.valvaTorEntity.isBannerLoaded = true;
		stateContext.valvaTorEntity.AddBannerCallbacksHandler(new Selrolor.MinisRun.BannerCallbacksHandler(bannerAdManager));

		if (VALVATOR.VALVATORBase.VALVATOR_LOG) {
			Debug.Log("[Banners] Initialized");
		}
	}

	private void SwitchBanner(string screenId) {
		if (VALVATOR.VALVATORBase.VALVATOR_LOG) {
			Debug.Log("[Banners] SwitchBanner(" + stateContext.activeScreen.ScreenId +") received");
		}
		bannerAdManager.SwitchBanner(screenId);
	}
}
