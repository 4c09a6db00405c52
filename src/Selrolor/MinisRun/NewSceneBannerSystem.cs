/*
 * Turns a UI-context NewSceneLoaded or ChangeScene flag into a banner request. It creates a state
 * entity marked isValvaTorCall whose ValvaTorBannerAdShow holds the active screen's id, and
 * ValvaTorBannerAdSystem later consumes that request.
 */
using System.Collections.Generic;
using Entitas;
using VALVATOR.O7ADSDK;
using UnityEngine;

namespace Selrolor.MinisRun {

    public class NewSceneBannerSystem : ReactiveSystem <UIEntity> {
		private readonly StateContext stateContext;

		public NewSceneBannerSystem (Contexts contexts) : base(contexts.uI) {
			stateContext = contexts.state;
		}

		protected override ICollector<UIEntity> GetTrigger(IContext<UIEntity> context) {
			return context.CreateCollector(UIMatcher.NewSceneLoaded.Added(), UIMatcher.ChangeScene.Added());
		}

		protected override bool Filter(UIEntity entity) {
			return stateContext.valvaTorEntity != null;
        }

		/// <summary>
		/// However many UI entities were collected, only one request is made per run, and it is for
		/// the current active screen.
		/// </summary>
		protected override void Execute(List<UIEntity> entities) {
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
