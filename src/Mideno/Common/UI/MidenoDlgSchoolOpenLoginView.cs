/*
 * View for the daily sign-in dialog: it looks up its title text and purchase panel by path and
 * fills the title from LoginContext. It sets the panel's reward from MidenoLoginData and forwards
 * the model's button state to the panel.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Mideno.Common.UI
{
    public class MidenoDlgSchoolOpenLoginView : MidenoDlgView
    {
        public MidenoDlgSchoolOpenLoginView()
        {
        }
        
        protected GameObject TextGroup { get; set; }
        protected Text TextContent { get; set; }
        protected MidenoPurchasePanel MidenoPurchasePanelLogin { get; set; }
        
        public override void AwakeInit()
        {
            base.AwakeInit();
            
            TextGroup = transform.Find("TextGroup").gameObject;
            TextContent = transform.Find("Title/TextContent").GetComponent<Text>();
            // Find must locate each path, or the chained call throws.
            MidenoPurchasePanelLogin = transform.Find("Purchase/jk_ui_PurchasePanelLogin")
                .GetComponent<MidenoPurchasePanel>();
            LoadText();
        }

        protected virtual void Start()
        {
            MidenoPurchasePanelLogin.SetPurchaseContext(
                MidenoSchoolOpenData.Instance.MidenoLoginData.RewardType,
                MidenoSchoolOpenData.Instance.MidenoLoginData.RewardValue);

        }


        public override void RegisterButton(MidenoButtonActionCallback callback)
        {
            // Confirm comes from the purchase panel's own button, and the controller passes it to
            // ReceiveLoginReward.
            MidenoPurchasePanelLogin.RegisterButton(MidenoButtonAction.Confirm, callback);
           
            base.RegisterButton(callback);
        }
        
        protected void LoadText()
        {
            // The title keeps its prefab text when either the text component or LoginContext is
            // null.
            if(TextContent != null && MidenoSchoolOpenData.Instance.LoginContext != null)
            {
                TextContent.text = string.Empty + MidenoSchoolOpenData.Instance.LoginContext;
            }
        }
        
        public void UpdataPurchasePanelLoginButton(MidenoPurchaseButtonType midenoReceiveType)
        {
            MidenoPurchasePanelLogin.ShowButton(midenoReceiveType);
        }
    }
}
