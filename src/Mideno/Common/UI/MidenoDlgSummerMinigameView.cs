/*
 * Shows the summer mini-game reward panel: a description, one text line per tier of SummerPlayList
 * and a single purchase panel whose reward, progress label and button follow the model. AwakeInit
 * finds the child objects by path and fills the tier list. Start then puts the current tier's
 * reward on the panel, read directly from the stored mini-game data. Presses on the panel's button
 * reach the registered callback as Confirm.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
namespace Mideno.Common.UI
{
	/// <summary>
	/// Resource path of the text prefab created once per mini-game tier.
	/// </summary>
	public class MidenoSummerMinigameTextPrefeb
	{
		public static readonly string PrefebName = "summer/jk_Summer_Text";
	}
	public class MidenoDlgSummerMinigameView : MidenoDlgView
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
		protected MidenoPurchasePanel JKPurchasePanelMiniGame
		{
			get;
			set;
		}
		public override void AwakeInit()
		{
			base.AwakeInit();
			this.TextGroup = base.transform.Find("TextGroup").gameObject;
			this.TextContent = base.transform.Find("Title/TextContent").GetComponent<Text>();
			this.JKPurchasePanelMiniGame = base.transform.Find("Purchase/jk_ui_PurchasePanelMiniGame").GetComponent<MidenoPurchasePanel>();
			this.LoadText();
		}
		protected virtual void Start()
		{
			this.JKPurchasePanelMiniGame.SetPurchaseContext(MidenoSingleton<MidenoSummerData>.Instance.MidenoSummerMiniGameData.GetCurrentPurchaseType(), MidenoSingleton<MidenoSummerData>.Instance.MidenoSummerMiniGameData.GetCurrentPurchaseRewardAmount());
		}
		public override void RegisterButton(MidenoButtonActionCallback callback)
		{
			this.JKPurchasePanelMiniGame.RegisterButton(MidenoButtonAction.Confirm, callback);
			base.RegisterButton(callback);
		}
		protected void LoadText()
		{
			if (this.TextContent != null && MidenoSingleton<MidenoSummerData>.Instance.PlayContext != null)
			{
				this.TextContent.text = "     " + MidenoSingleton<MidenoSummerData>.Instance.PlayContext;
			}
			// Creates one text object under TextGroup for each entry of SummerPlayList.
			List<GameObject> list = MidenoCommonFun.InistanceObject(MidenoSingleton<MidenoResourceManager>.Instance.MainUIPath(), MidenoSummerMinigameTextPrefeb.PrefebName, this.TextGroup, MidenoSingleton<MidenoSummerData>.Instance.SummerPlayList.Count);
			int num = 0;
			// Walking the list backwards while num counts up gives tier 0 to the last created
			// object; with 3 tiers, objects 2, 1 and 0 get tiers 0, 1 and 2. Each line shows the
			// number of games needed, the Amount and the purchase text.
			for (int i = list.Count - 1; i >= 0; i--)
			{
				Text component = list[i].GetComponent<Text>();
				component.text = string.Format("{0}个小游戏:{1}{2}", MidenoSingleton<MidenoSummerData>.Instance.SummerPlayList[num].Count, MidenoSingleton<MidenoSummerData>.Instance.SummerPlayList[num].Amount, MidenoCommonFun.GetPurchaseChinaText(MidenoSingleton<MidenoSummerData>.Instance.SummerPlayList[num].Purchase));
				num++;
			}
		}
		/// <summary>
		/// Indexes past the last tier are ignored.
		/// </summary>
		public void UpdataSumLevel(int index)
		{
			if (index >= MidenoSingleton<MidenoSummerData>.Instance.SummerPlayList.Count)
			{
				return;
			}
			this.JKPurchasePanelMiniGame.SetPurchaseContext(MidenoSingleton<MidenoSummerData>.Instance.SummerPlayList[index].Purchase, MidenoSingleton<MidenoSummerData>.Instance.SummerPlayList[index].Amount);
		}
		/// <summary>
		/// The label is the claimed count over the number of tiers, such as 1/3 after one of three
		/// rewards.
		/// </summary>
		public void UpdataMiniGameCompleteCount(int Count)
		{
			string txt = string.Format("{0}/{1}", Count, MidenoSingleton<MidenoSummerData>.Instance.SummerPlayList.Count);
			this.JKPurchasePanelMiniGame.ShowText(txt);
		}
		public void UpdataPurchasePanelSumButton(MidenoPurchaseButtonType midenoReceiveType)
		{
			this.JKPurchasePanelMiniGame.ShowButton(midenoReceiveType);
		}
	}
}
