/*
 * Controller for the daily sign-in dialog: it subscribes the view to the model's login-button
 * state and counts page openings under SignPageCountKey. It passes Confirm to the model's reward
 * claim, and all other actions go to the base controller.
 */
using UnityEngine;

namespace Mideno.Common.UI
{
    public class MidenoDlgSchoolOpenLoginCtl : MidenoDlgCtl<MidenoDlgSchoolOpenLoginView, MidenoDlgSchoolOpenLoginMod>
    {
        
        public MidenoDlgSchoolOpenLoginCtl()
        {
        }
        
        protected override void Awake()
        {
            base.Awake();
        }
        
        protected override void AddEvent()
        {
            // After this, every LoginPurchase assignment in the model redraws the view's
            // purchase-panel button.
            MidenoDlgMod.UpdataPurchasePanelLoginButton += MidenoDlgView.UpdataPurchasePanelLoginButton;
            int index = JKSaveUserPrefs.Instance.GetInt("SignPageCountKey", 0);
	        index++;
	        MidenoPluginManage.Instance.AddTrackingEvent("SchoolOpen", "signpage", index);
	        JKSaveUserPrefs.Instance.SetInt("SignPageCountKey", index);
        }
        
        protected override void RemoveEvent()
        {
            MidenoDlgMod.UpdataPurchasePanelLoginButton -= MidenoDlgView.UpdataPurchasePanelLoginButton;
        }
        
        public override void OnButtonClick(MidenoButtonAction action, object data)
        {
            switch (action)
            {
                case MidenoButtonAction.Confirm:
                    // The model claims only when today's state is Get, so further taps after a
                    // claim do nothing.
                    MidenoDlgMod.ReceiveLoginReward();
                    break;
                
                default:
                    base.OnButtonClick(action, data);
                    break;
            }
        }

    }

}
