/*
 * Reacts when an entity gains the ValvaTorPaidUser flag. If banners were already set up, it hides
 * the banner through the SDK banner manager on the valvaTor entity and drops the callbacks
 * handler. ValvaTorBannerAdSystem marks isBannerLoaded and adds that handler during banner setup,
 * so this system acts only after that setup.
 */
using System.Collections.Generic;
using Entitas;
using VALVATOR.O7ADSDK;
using UnityEngine;

namespace Selrolor.MinisRun {
	public class DisableBannerAdSystem : ReactiveSystem <StateEntity> {
		private readonly StateContext stateContext;

		public DisableBannerAdSystem (Contexts contexts) : base(contexts.state) {
			stateContext = contexts.state;
		}

		private O7ADBannerAdManager bannerAdManager {
			get {
				return stateContext.valvaTorEntity.valvaTorBannerAdManager.Manager;
			}
		}

		protected override ICollector<StateEntity> GetTrigger(IContext<StateEntity> context) {
			return context.CreateCollector(StateMatcher.ValvaTorPaidUser.Added());
		}

		protected override bool Filter(StateEntity entity) {
			// Both the handler and isBannerLoaded are required, so a user flagged as paid before
			// banners were set up triggers nothing here.
			return entity.isValvaTorPaidUser && stateContext.valvaTorEntity.hasBannerCallbacksHandler && stateContext.valvaTorEntity.isBannerLoaded;
		}

		protected override void Execute(List<StateEntity> entities) {
			if (VALVATOR.VALVATORBase.VALVATOR_LOG) {
				Debug.Log("[Banners] Disabled");
			}

			bannerAdManager.HideBanner();

			// Removing the handler makes later banner show requests fail the filter in
			// ValvaTorBannerAdSystem.
			stateContext.valvaTorEntity.RemoveBannerCallbacksHandler();
		}
	}
}
