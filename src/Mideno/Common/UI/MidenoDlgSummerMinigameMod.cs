/*
 * Tracks the reward tier, the number of rewards claimed and the button state of the summer
 * mini-game panel, reading them from the MidenoSummerMiniGameData held by the MidenoSummerData
 * singleton. Setting a property stores it and calls the matching Action, which the controller
 * points at the view. The button state is only ever set from GetButtonType, which recomputes it
 * from stored counts. A claim pays out the current tier, raises the stored claimed count and then
 * refreshes the tier, count and button.
 */
using System;
namespace Mideno.Common.UI
{
	/// <summary>
	/// Model of the mini-game dialog: the current tier, claimed count and button state, derived
	/// from MidenoSummerMiniGameData.
	/// </summary>
	public class MidenoDlgSummerMinigameMod : MidenoDlgMod
	{
		public Action<int> UpdataSumLevel;
		public Action<int> UpdataMiniGameCompleteCount;
		public Action<MidenoPurchaseButtonType> UpdataPurchasePanelLoginButton;
		public Action<MidenoPurchaseButtonType> UpdataPurchasePanelSumButton;
		protected int sumLevel;
		protected int miniGameCompleteCount;
		protected MidenoPurchaseButtonType sumPurchase;
		/// <summary>
		/// Claims made through this instance only; the stored total is kept in the data object.
		/// </summary>
		private int miniGameReceiveCount;
		public int SumLevel
		{
			get
			{
				return this.sumLevel;
			}
			set
			{
				this.sumLevel = value;
				if (this.UpdataSumLevel != null)
				{
					this.UpdataSumLevel(this.sumLevel);
				}
			}
		}
		public int MiniGameCompleteCount
		{
			get
			{
				return this.miniGameCompleteCount;
			}
			set
			{
				this.miniGameCompleteCount = value;
				this.UpdataMiniGameCompleteCount(this.miniGameCompleteCount);
			}
		}
		public MidenoPurchaseButtonType SumPurchase
		{
			get
			{
				return this.sumPurchase;
			}
			set
			{
				this.sumPurchase = value;
				if (this.UpdataPurchasePanelSumButton != null)
				{
					this.UpdataPurchasePanelSumButton(this.sumPurchase);
				}
			}
		}
		/// <summary>
		/// The tier and reward come from the stored claimed count at the moment of the call. The
		/// count is raised afterwards, and the button is then recomputed against the tier that the
		/// new count selects.
		/// </summary>
		public void ReceiveMiniGameReward()
		{
			if (this.SumPurchase == MidenoPurchaseButtonType.Get)
			{
				MidenoSingleton<MidenoPluginManage>.Instance.Purchase(MidenoSingleton<MidenoSummerData>.Instance.MidenoSummerMiniGameData.GetCurrentPurchaseType(), MidenoSingleton<MidenoSummerData>.Instance.MidenoSummerMiniGameData.GetCurrentPurchaseRewardAmount());
				MidenoSingleton<MidenoPluginManage>.Instance.AddTrackingEvent("summer", "login-reward");
				this.SumLevel = MidenoSingleton<MidenoSummerData>.Instance.MidenoSummerMiniGameData.GetSumLevel();
				this.AddMiniGameReceive(1);
				this.SumPurchase = this.GetButtonType();
			}
		}
		/// <summary>
		/// Adds c to both the local and the stored claim count and republishes the stored total;
		/// the tier check is skipped once SumLevel is not below the number of mini-game tiers.
		/// </summary>
		protected void AddMiniGameReceive(int c)
		{
			this.miniGameReceiveCount += c;
			MidenoSingleton<MidenoSummerData>.Instance.MidenoSummerMiniGameData.AddAlreadyReciveCount(c);
			this.MiniGameCompleteCount = MidenoSingleton<MidenoSummerData>.Instance.MidenoSummerMiniGameData.GetAlreadyReceiveCount();
			if (this.SumLevel >= MidenoSingleton<MidenoSummerData>.Instance.SummerPlayList.Count)
			{
				return;
			}
			this.CheckSumPurchase();
		}
		protected void CheckSumPurchase()
		{
			if (this.miniGameReceiveCount >= MidenoSingleton<MidenoSummerData>.Instance.SummerLoginList[this.SumLevel].Count && this.SumPurchase == MidenoPurchaseButtonType.GetWait)
			{
			}
		}
		/// <summary>
		/// Returns IsGet once every tier has been claimed, Get when the number of distinct
		/// mini-games played reaches the current tier's Count, and GetWait otherwise. With tiers
		/// needing 1, 3 and 5 games, one claim and 2 games played, the tier is 1 and the result is
		/// GetWait.
		/// </summary>
		public MidenoPurchaseButtonType GetButtonType()
		{
			if (!MidenoSingleton<MidenoSummerData>.Instance.MidenoSummerMiniGameData.IsRewardValid())
			{
				return MidenoPurchaseButtonType.IsGet;
			}
			if (MidenoSingleton<MidenoSummerData>.Instance.MidenoSummerMiniGameData.IsReceiveAble())
			{
				return MidenoPurchaseButtonType.Get;
			}
			return MidenoPurchaseButtonType.GetWait;
		}
		/// <summary>
		/// Loads the tier and claimed count from stored data, publishing the count before the
		/// button state is derived from them.
		/// </summary>
		public override void StartInit()
		{
			this.SumLevel = MidenoSingleton<MidenoSummerData>.Instance.MidenoSummerMiniGameData.GetSumLevel();
			this.MiniGameCompleteCount = MidenoSingleton<MidenoSummerData>.Instance.MidenoSummerMiniGameData.GetAlreadyReceiveCount();
			if (this.SumLevel >= MidenoSingleton<MidenoSummerData>.Instance.SummerLoginList.Count - 1)
			{
				this.SumLevel = MidenoSingleton<MidenoSummerData>.Instance.SummerLoginList.Count - 1;
			}
			this.SumPurchase = this.GetButtonType();
		}
	}
}
