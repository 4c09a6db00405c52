/*
 * Builds and updates the visible part of the summer login dialog. AwakeInit finds the title text,
 * the text group and the two purchase panels by child path, which must exist under this object,
 * then fills the tier list and the daily panel's label. The Updata methods match the model's
 * Actions: they change the cumulative panel's reward, its day-count label and each panel's button.
 * Presses on the daily and cumulative panels reach the registered callback as Confirm and Ok.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
namespace Mideno.Common.UI
{
	/// <summary>
	/// Resource path, relative to the main UI path, of the text prefab created once per tier.
	/// </summary>
	public class MidenoSummerTextPrefeb
	{
		public static readonly string PrefebName = "summer/jk_Summer_Text";
	}
	public class MidenoDlgSummerLoginView : MidenoDlgView
	{
		protected GameObject TextGroup
		{
			get;
			set;
		}
		protected Text TextContent
		{
			get;
			set;
		}
		protected MidenoPurchasePanel MidenoPurchasePanelLogin
		{
			get;
			set;
		}
		protected MidenoPurchasePanel MidenoPurchasePanelSum
		{
			get;
			set;
		}
		public override void AwakeInit()
		{
			base.AwakeInit();
			this.TextGroup = base.transform.Find("TextGroup").gameObject;
			this.TextContent = base.transform.Find("Title/TextContent").GetComponent<Text>();
			this.MidenoPurchasePanelLogin = base.transform.Find("Purchase/jk_ui_PurchasePanelLogin").GetComponent<MidenoPurchasePanel>();
			this.MidenoPurchasePanelSum = base.transform.Find("Purchase/jk_ui_PurchasePanelSum").GetComponent<MidenoPurchasePanel>();
			this.LoadText();
		}
		/// <summary>
		/// Sets the daily panel's reward from the singleton's MidenoLoginData; the cumulative
		/// panel's reward is set by UpdataSumLevel instead.
		/// </summary>
		protected virtual void Start()
		{
			this.MidenoPurchasePanelLogin.SetPurchaseContext(MidenoSingleton<MidenoSummerData>.Instance.MidenoLoginData.RewardType, MidenoSingleton<MidenoSummerData>.Instance.MidenoLoginData.RewardValue);
		}
		public override void RegisterButton(MidenoButtonActionCallback callback)
		{
			this.MidenoPurchasePanelLogin.RegisterButton(MidenoButtonAction.Confirm, callback);
			this.MidenoPurchasePanelSum.RegisterButton(MidenoButtonAction.Ok, callback);
			base.RegisterButton(callback);
		}
		protected void LoadText()
		{
			// The leading spaces indent the first line of the description.
			if (this.TextContent != null && MidenoSingleton<MidenoSummerData>.Instance.LoginContext != null)
			{
				this.TextContent.text = "     " + MidenoSingleton<MidenoSummerData>.Instance.LoginContext;
			}
			// Creates one text object under TextGroup for each entry of SummerLoginList.
			List<GameObject> list = MidenoCommonFun.InistanceObject(MidenoSingleton<MidenoResourceManager>.Instance.MainUIPath(), MidenoSummerTextPrefeb.PrefebName, this.TextGroup, MidenoSingleton<MidenoSummerData>.Instance.SummerLoginList.Count);
			int num = 0;
			// The list is walked backwards while num counts up, so the last created object gets
			// tier 0; with 3 tiers, objects 2, 1 and 0 get tiers 0, 1 and 2. Each line is
			// formatted from the tier's Count, its Amount and the text GetPurchaseChinaText
			// returns for its purchase type.
			for (int i = list.Count - 1; i >= 0; i--)
			{
				Text component = list[i].GetComponent<Text>();
				component.text = string.Format("{0}天:{1}{2}", MidenoSingleton<MidenoSummerData>.Instance.SummerLoginList[num].Count, MidenoSingleton<MidenoSummerData>.Instance.SummerLoginList[num].Amount, MidenoCommonFun.GetPurchaseChinaText(MidenoSingleton<MidenoSummerData>.Instance.SummerLoginList[num].Purchase));
				num++;
			}
			// The daily label is built from the current month and day with a custom format string,
			// so it follows the device clock.
			string txt = System.DateTime.Now.ToString("M月dd日登陆领取");
			this.MidenoPurchasePanelLogin.ShowText(txt);
		}
		/// <summary>
		/// Indexes past the last tier are ignored, leaving the panel on the reward it already
		/// shows.
		/// </summary>
		public void UpdataSumLevel(int index)
		{
			if (index >= MidenoSingleton<MidenoSummerData>.Instance.SummerLoginList.Count)
			{
				return;
			}
			this.MidenoPurchasePanelSum.SetPurchaseContext(MidenoSingleton<MidenoSummerData>.Instance.SummerLoginList[index].Purchase, MidenoSingleton<MidenoSummerData>.Instance.SummerLoginList[index].Amount);
		}
		/// <summary>
		/// Shows the accumulated login days on the cumulative panel.
		/// </summary>
		public void UpdataLoginDay(int day)
		{
			string txt = string.Format("已累计登陆天数:{0}天", day);
			this.MidenoPurchasePanelSum.ShowText(txt);
		}
		public void UpdataPurchasePanelLoginButton(MidenoPurchaseButtonType midenoReceiveType)
		{
			this.MidenoPurchasePanelLogin.ShowButton(midenoReceiveType);
		}
		public void UpdataPurchasePanelSumButton(MidenoPurchaseButtonType midenoReceiveType)
		{
			this.MidenoPurchasePanelSum.ShowButton(midenoReceiveType);
		}
	}
}
