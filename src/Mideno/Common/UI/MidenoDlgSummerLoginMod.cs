/*
 * Holds the state of the summer login dialog: the current cumulative tier, the counted login days
 * and the button states of the daily and cumulative reward panels. Each property setter stores the
 * value and then calls its matching Action, so a listener that subscribes before StartInit
 * receives the values StartInit loads. StartInit reads the persisted level, days and states from
 * the MidenoSummerLoginData held by the MidenoSummerData singleton, caps the level at the last
 * tier index, and then checks whether the cumulative reward has become claimable. Claiming a
 * reward grants it through the plugin manager, sends a tracking event and persists the new button
 * state, and a cumulative claim also moves to the next tier.
 */
using System;
namespace Mideno.Common.UI
{
	public class MidenoDlgSummerLoginMod : MidenoDlgMod
	{
		/// <summary>
		/// Listeners called by the property setters below with the newly stored value.
		/// </summary>
		public Action<int> UpdataSumLevel;
		public Action<int> UpdataLoginDay;
		public Action<MidenoPurchaseButtonType> UpdataPurchasePanelLoginButton;
		public Action<MidenoPurchaseButtonType> UpdataPurchasePanelSumButton;
		protected int sumLevel;
		protected int loginDays;
		protected MidenoPurchaseButtonType loginPurchase;
		protected MidenoPurchaseButtonType sumPurchase;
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
		public int LoginDays
		{
			get
			{
				return this.loginDays;
			}
			set
			{
				this.loginDays = value;
				if (this.UpdataLoginDay != null)
				{
					this.UpdataLoginDay(this.loginDays);
				}
			}
		}
		public MidenoPurchaseButtonType LoginPurchase
		{
			get
			{
				return this.loginPurchase;
			}
			set
			{
				this.loginPurchase = value;
				if (this.UpdataPurchasePanelLoginButton != null)
				{
					this.UpdataPurchasePanelLoginButton(this.loginPurchase);
				}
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
				if (this.UpdataPurchasePanelLoginButton != null)
				{
					this.UpdataPurchasePanelSumButton(this.sumPurchase);
				}
			}
		}
		/// <summary>
		/// Grants the daily reward only while the login button is in the Get state, using the
		/// reward type and value from the singleton's MidenoLoginData. The state then becomes IsGet
		/// and is stored under today's date, so a second call on the same day does nothing.
		/// </summary>
		public void ReceiveLoginReward()
		{
			if (this.LoginPurchase == MidenoPurchaseButtonType.Get)
			{
				MidenoSingleton<MidenoPluginManage>.Instance.Purchase(MidenoSingleton<MidenoSummerData>.Instance.MidenoLoginData.RewardType, MidenoSingleton<MidenoSummerData>.Instance.MidenoLoginData.RewardValue);
				MidenoSingleton<MidenoPluginManage>.Instance.AddTrackingEvent("summer", "login-reward");
				this.SetLoginState(MidenoPurchaseButtonType.IsGet);
			}
		}
		/// <summary>
		/// Adds index to the day count and persists the total. The tier check is skipped once
		/// SumLevel is past the last tier, because CheckSumPurchase indexes SummerLoginList by
		/// SumLevel; with 3 tiers and SumLevel 3 it returns before any lookup.
		/// </summary>
		protected void AddLoginDays(int index)
		{
			this.LoginDays += index;
			MidenoSingleton<MidenoSummerData>.Instance.MidenoSummerLoginData.SetLoginDays(this.LoginDays);
			if (this.SumLevel >= MidenoSingleton<MidenoSummerData>.Instance.SummerLoginList.Count)
			{
				return;
			}
			this.CheckSumPurchase();
		}
		/// <summary>
		/// Moves the cumulative button from GetWait to Get once the login days reach the current
		/// tier's Count and persists it. With Count 7, 7 days and state GetWait the state becomes
		/// Get, while a Get or IsGet state is left alone.
		/// </summary>
		protected void CheckSumPurchase()
		{
			if (this.LoginDays >= MidenoSingleton<MidenoSummerData>.Instance.SummerLoginList[this.SumLevel].Count && this.SumPurchase == MidenoPurchaseButtonType.GetWait)
			{
				this.SetSumState(MidenoPurchaseButtonType.Get);
			}
		}
		/// <summary>
		/// Grants the current tier's Purchase and Amount only while the button is Get and SumLevel
		/// indexes a real tier, then marks that tier IsGet and advances.
		/// </summary>
		public void ReceiveSumReward()
		{
			if (this.SumPurchase == MidenoPurchaseButtonType.Get && this.SumLevel <= MidenoSingleton<MidenoSummerData>.Instance.SummerLoginList.Count - 1)
			{
				MidenoSingleton<MidenoPluginManage>.Instance.Purchase(MidenoSingleton<MidenoSummerData>.Instance.SummerLoginList[this.SumLevel].Purchase, MidenoSingleton<MidenoSummerData>.Instance.SummerLoginList[this.SumLevel].Amount);
				MidenoSingleton<MidenoPluginManage>.Instance.AddTrackingEvent("summer", "sum-reward");
				this.SetSumState(MidenoPurchaseButtonType.IsGet);
				this.AddPurchaseIndex();
			}
		}
		/// <summary>
		/// On the last tier it returns, so that tier keeps its IsGet state. Otherwise it raises
		/// SumLevel, persists it, loads the state stored for the new tier and rechecks whether the
		/// current day count already reaches it.
		/// </summary>
		protected void AddPurchaseIndex()
		{
			if (this.SumLevel >= MidenoSingleton<MidenoSummerData>.Instance.SummerLoginList.Count - 1)
			{
				return;
			}
			this.SumLevel++;
			MidenoSingleton<MidenoSummerData>.Instance.MidenoSummerLoginData.SetSumLevel(this.SumLevel);
			this.SumPurchase = MidenoSingleton<MidenoSummerData>.Instance.MidenoSummerLoginData.GetPurchaseSum(this.SumLevel);
			this.CheckSumPurchase();
		}
		/// <summary>
		/// The daily state is stored under the current date's key, so each calendar day has its own
		/// state.
		/// </summary>
		protected void SetLoginState(MidenoPurchaseButtonType value)
		{
			this.LoginPurchase = value;
			MidenoSingleton<MidenoSummerData>.Instance.MidenoSummerLoginData.SetPurchaseLogin(System.DateTime.Now, this.LoginPurchase);
		}
		/// <summary>
		/// The state is persisted under the index of the current SumLevel, so SumLevel must already
		/// point at the right tier when this is called.
		/// </summary>
		protected void SetSumState(MidenoPurchaseButtonType value)
		{
			this.SumPurchase = value;
			MidenoSingleton<MidenoSummerData>.Instance.MidenoSummerLoginData.SetPurchaseSum(this.SumLevel, this.SumPurchase);
		}
		/// <summary>
		/// The stored level is assigned before the cap, so a listener first sees the stored value
		/// and then the capped one; with 4 tiers and a stored level of 5 the level ends at 3. The
		/// tier state is read after the cap, so it belongs to the tier that is shown.
		/// </summary>
		public override void StartInit()
		{
			this.SumLevel = MidenoSingleton<MidenoSummerData>.Instance.MidenoSummerLoginData.GetSumLevel();
			if (this.SumLevel >= MidenoSingleton<MidenoSummerData>.Instance.SummerLoginList.Count - 1)
			{
				this.SumLevel = MidenoSingleton<MidenoSummerData>.Instance.SummerLoginList.Count - 1;
			}
			this.LoginDays = MidenoSingleton<MidenoSummerData>.Instance.MidenoSummerLoginData.GetLoginDays();
			this.LoginPurchase = MidenoSingleton<MidenoSummerData>.Instance.MidenoSummerLoginData.GetPurchaseLogin(System.DateTime.Now);
			this.SumPurchase = MidenoSingleton<MidenoSummerData>.Instance.MidenoSummerLoginData.GetPurchaseSum(this.SumLevel);
			this.CheckSumPurchase();
		}
	}
}
