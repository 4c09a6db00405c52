/*
 * Makes the same banner request as the scene-change system, but triggers when the state context's
 * ActiveScreen component is added. A new isValvaTorCall entity carries the active screen id in
 * ValvaTorBannerAdShow.
 */
using System.Collections.Generic;
using Entitas;
using VALVATOR.O7ADSDK;
using UnityEngine;

namespace Selrolor.MinisRun {

    public class ScreenChangedBannerSystem : ReactiveSystem <StateEntity> {
		private readonly StateContext stateContext;

		private readonly UIContext uiContext;

		public ScreenChangedBannerSystem (Contexts contexts) : base(contexts.state) {
			uiContext = contexts.uI;
			stateContext = contexts.state;
		}

		protected override ICollector<StateEntity> GetTrigger(IContext<StateEntity> context) {
			return context.CreateCollector(StateMatcher.ActiveScreen.Added());
		}

		protected override bool Filter(StateEntity entity) {
			// Requests go out only once the UI context's uIEntity reports isNewSceneLoaded. Screen
			// changes collected before that fail the filter and are dropped for that run.
			return uiContext != null && uiContext.uIEntity != null && uiContext.uIEntity.isNewSceneLoaded;
		}

		/// <summary>
		/// Only one request is made per run, whatever the number of collected entities.
		/// </summary>
		protected override void Execute(List<StateEntity> entities) {
			this.ShowBanner(stateContext.activeScreen.ScreenId.ToString());
		}


		private void ShowBanner(string screenId) {
			StateEntity stateEntity = Contexts.sharedInstance.state.CreateEntity();
    		stateEntity.isValvaTorCall = true;

    		stateEntity.AddValvaTorBannerAdShow(screenId);

			if (VALVATOR.VALVATORBase.VALVATOR_LOG) {
				Debug.Log("[Banners] SwitchBanner(" + stateContext.activeScreen.ScreenId +") request");
			}
    	}
	}
}
