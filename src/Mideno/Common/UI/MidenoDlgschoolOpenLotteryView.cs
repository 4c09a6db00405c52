/*
 * View for the lottery dialog: it finds its title text and purchase panel by path and shows
 * LotteryContext as the title. It forwards the model's button state to the panel, whose button
 * raises Confirm.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Mideno.Common.UI
{
	public class MidenoDlgschoolOpenLotteryView : MidenoDlgView
	{
		public MidenoDlgschoolOpenLotteryView()
		{
		}

		protected GameObject TextGroup { get; set; }
		protected Text TextContent { get; set; }
		protected MidenoPurchasePanel MidenoPurchasePanelBackCoin { get; set; }

		public override void AwakeInit()
		{
			base.AwakeInit();
            
			TextGroup = transform.Find("TextGroup").gameObject;
			TextContent = transform.Find("Title/TextContent").GetComponent<Text>();
			// The lottery panel is found under the same child path as the login dialog's panel.
			MidenoPurchasePanelBackCoin = transform.Find("Purchase/jk_ui_PurchasePanelLogin").
				GetComponent<MidenoPurchasePanel>();
			LoadText();
            
			
		}

		protected virtual void Start()
		{
			// The panel's reward display is filled from MidenoLoginData, the login reward
			// settings, not from the lottery entries.
			MidenoPurchasePanelBackCoin.SetPurchaseContext(
				MidenoSchoolOpenData.Instance.MidenoLoginData.RewardType,
				MidenoSchoolOpenData.Instance.MidenoLoginData.RewardValue);
            
		}


		public override void RegisterButton(MidenoButtonActionCallback callback)
		{
			
			MidenoPurchasePanelBackCoin.RegisterButton(MidenoButtonAction.Confirm, callback);
           
			base.RegisterButton(callback);
		}

		protected void LoadText()
		{
			if(TextContent != null && MidenoSchoolOpenData.Instance.LotteryContext != null)
			{
				TextContent.text = string.Empty + MidenoSchoolOpenData.Instance.LotteryContext;
			}
		}

		public void UpdataLotterryButton(MidenoPurchaseButtonType midenoReceiveType)
		{
			
			
			MidenoPurchasePanelBackCoin.ShowButton(midenoReceiveType);
		}
	}
}
