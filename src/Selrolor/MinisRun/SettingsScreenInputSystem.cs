/*
 * Dispatches settings screen actions, each a UI entity with a SettingsScreen component. Execute
 * checks the request flags in a fixed order, acts only on the first one present, then marks the
 * entity destroyed. An action opens a URL from balancing data, swaps one dialog for another, calls
 * an Android activity to show a web view, or raises a GDPR request on a new state entity.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;
using VALVATOR;
using Mideno.Common;

namespace Selrolor.MinisRun
{
    public class SettingsScreenInputSystem : ReactiveSystem<UIEntity>
	{
        private readonly StateContext stateContext;
        private readonly UIContext uiContext;

        public SettingsScreenInputSystem(Contexts contexts) : base(contexts.uI)
		{
            stateContext = contexts.state;
            uiContext = contexts.uI;
		}

		protected override ICollector<UIEntity> GetTrigger(IContext<UIEntity> context)
		{
			return context.CreateCollector(UIMatcher.SettingsScreen);
		}

		protected override bool Filter(UIEntity entity)
		{
			return true;
		}

		protected override void Execute(List<UIEntity> entities)
        {
            foreach (var e in entities)
            {
                if(e.isUIOpenContacts)
                {
                    OpenContact();
                }
                else if (e.isUIOpenPrivacyAndLegacy)
                {
                    OpenPrivacyAndLegal();
                }
                else if(e.isUIOpenEPrivacy)
                {
                    OpenEPrivacy();
                } else if(e.isUIOpenEula)
                {
                    OpenEula();
                } else if(e.isUIOpenPrivacyPolicy)
                {
                    OpenPrivacyPolicy();
                } else if(e.isUIOpenCountryCodes)
                {
                    OpenCountryCodes();
                }
                else if(e.isUIOpenGdpr)
                {
                    OpenGdprScreen();
                }
				e.isDestroyed = true;
            }
        }

        private void OpenContact()
        {
            string uri = string.Empty;
            // Only the Android contact address is read from the balancing data.
            uri = stateContext.balancingDataEntity.privacyAndLegacyBalancingData.Data.Contactadressandroid;
            
            stateContext.CreateEntity().AddOpenUrl(uri);
        }

        private void OpenPrivacyAndLegal()
        {
            uiContext.OpenDialog<PrivacyAndLegalPopup>();
            // The target popup opens before the current screen closes; the EPrivacy and country
            // code handlers repeat this order for the privacy and legacy popup.
            uiContext.CloseDialog(ScreenId.SettingsScreen);
        }

        private void OpenEPrivacy()
        {
            uiContext.OpenDialog<EPrivacyPopup>();
            uiContext.CloseDialog(ScreenId.PrivacyAndLegacyPopup);
        }

        private void OpenEula()
        {
            Debug.LogError("OpenEula()");
            // The activity method name and a key string are passed as an object array;
            // OpenPrivacyPolicy differs only in its key.
            Mideno.Common.AndroidManager.Instance.ActivityCall("showWebView", new object[] { "eula" });
        }

        private void OpenPrivacyPolicy()
        {
            Mideno.Common.AndroidManager.Instance.ActivityCall("showWebView", new object[] { "policy" });
        }

        private void OpenCountryCodes()
        {
            uiContext.OpenDialog<CountryCodesPopup>();
            uiContext.CloseDialog(ScreenId.PrivacyAndLegacyPopup);
        }
        
        private void OpenGdprScreen()
        {
            StateEntity stateEntity = stateContext.CreateEntity();
            // All three GDPR flags go on one new state entity, marking a request, a show decision
            // and that it came from settings.
            stateEntity.isValvaTorGdprRequest = true;
            stateEntity.isValvaTorGdprShowDecider = true;
            stateEntity.isValvaTorGdprShowFromSetting = true;
        }
    }
}
