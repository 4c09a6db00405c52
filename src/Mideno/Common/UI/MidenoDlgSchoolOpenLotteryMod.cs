/*
 * Model for a timed lottery with a daily draw limit, whose state lives in MidenoUserPrefs under
 * the static keys. StartInit sets up the count and the button state, and ReceiveLotteryReward
 * performs one draw and starts the cooldown. Update polls the stored values to show the countdown,
 * re-enables the button when the cooldown ends, and shows TimeOut once the count runs out. Every
 * button change goes through LotteryPurchase, which notifies the view.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;

namespace Mideno.Common.UI
{
	public class MidenoDlgschoolOpenLotteryMod :MidenoDlgMod 
	{
		public static readonly string canLottery ="canLottery";
		public static readonly string LastLotteryTime = "LastLotteryTime";
		public static readonly string DuringTimeMinutes = "DuringTimeMinutes";
		public static readonly string Minutes = "Minutes";
		public static readonly string DuringTimeSeconds = "DuringTimeSeconds";
		public static readonly string TodayLotteryCount = "TodayLotteryCount";
		public static readonly string Seconds = "Seconds";
		public  static readonly  string ClickLotteryCount = "ClickLotteryCount";
		public static readonly string DaychangeKey = "Daychange";
		private MidenoSchoolOpenLotteryData schoolOpenConsumeData;
		public  Action<MidenoPurchaseButtonType> UpdataLotterryButton;
		public Action<MidenoPurchaseType,int> UpdataPurchasePanelPurchase;

		//Lottery
		protected MidenoPurchaseButtonType lotteryPurchase;
		public Text DuringTime;
		public Text ChanceCountT;
		private bool isFirstTime = true;
		private int count = 3;
		private int countT;
		private int PerTime;
		private int ClickLotteryTagCount;
		private long longTypeTime;
		private int LotteryIndex;
		private int DuringMinutes;
		private int DuringSeconds;
		/// <summary>
		/// True only inside StartInit: it is set when a stored day change is seen and cleared
		/// before StartInit returns.
		/// </summary>
		private bool DayChange = false;

		public MidenoDlgschoolOpenLotteryMod()
		{
			
		}

		public MidenoPurchaseButtonType LotteryPurchase
		{
			get { return lotteryPurchase; }
			set
			{
				lotteryPurchase = value;
				if (UpdataLotterryButton != null)
				{
					UpdataLotterryButton(lotteryPurchase);
				}
			}
		}

		public void ReceiveLotteryReward()
		{
			if (LotteryPurchase == MidenoPurchaseButtonType.Get)
			{
				
				if (MidenoUserPrefs.GetInt(TodayLotteryCount, 3) > 0)
				{
					// DayChange is false outside StartInit, so this clears the stored day-change
					// flag. While that flag is set, Update reruns StartInit and refills the count.
					MidenoUserPrefs.SetBool(DaychangeKey, DayChange);
					MidenoUserPrefs.SetBool(canLottery, false);
					MidenoUserPrefs.SetDateTime(LastLotteryTime, DateTime.UtcNow);
					MidenoUserPrefs.SetInt(DuringTimeMinutes, 0);
					MidenoUserPrefs.SetInt(Minutes, 0);
					
					MidenoUserPrefs.SetInt(DuringTimeSeconds, 0);
					longTypeTime = ChangeDataTimeToLong(DateTime.UtcNow);
					LotteryIndex = MidenoUserPrefs.GetInt(TodayLotteryCount, 3);
					DuringMinutes = 0;
					// Tracking uses the count before this draw: 3, 2 and 1 map to gacha1, gacha2
					// and gacha3, and any other count sends no event.
					switch (LotteryIndex)
					{
						case 3:
							MidenoPluginManage.Instance.AddTrackingEvent("SchoolOpen", "gacha1", longTypeTime);
							break;
						case 2:
							MidenoPluginManage.Instance.AddTrackingEvent("SchoolOpen", "gacha2", longTypeTime);
							break;
						case 1:
							MidenoPluginManage.Instance.AddTrackingEvent("SchoolOpen", "gacha3", longTypeTime);
							break;
						
					}

					Lottery();
					count = MidenoUserPrefs.GetInt(TodayLotteryCount, 3);
					// Decrements the stored count rather than the field, so a 3 read here becomes
					// 2 in both the label and storage.
					count = count - 1;
					JKDebug.Log("点击抽奖后 剩余次数：" + count);

					ChanceCountT.text = count.ToString();
					MidenoUserPrefs.SetInt(TodayLotteryCount, count);
					MidenoUserPrefs.Save();
					setLotteryBtnState(MidenoPurchaseButtonType.IsGet);
				}
			}
			
		}

		private void Update()
		{ 
			if (MidenoUserPrefs.GetBool(DaychangeKey, false))
			{
				
				StartInit();

			}
			// A stored count of zero or less forces TimeOut on every call, overriding any cooldown
			// state.
			if (MidenoUserPrefs.GetInt(TodayLotteryCount,3) <= 0)
			{
				setLotteryBtnState(MidenoPurchaseButtonType.TimeOut);
			}
			else
			{
				Debug.Log("todayCount  :" + MidenoUserPrefs.GetInt(TodayLotteryCount, 3) );
				if (lotteryPurchase == MidenoPurchaseButtonType.IsGet)
				{
					DuringMinutes = MidenoUserPrefs.GetInt(Minutes, 0);
					DuringSeconds = MidenoUserPrefs.GetInt(Seconds,0);
					if (DuringSeconds >= 10)
					{
						// Shows the remaining time as CDTime - minutes - 1, then the seconds,
						// padded to two digits below ten. For example, CDTime 5, minutes 2 and
						// seconds 7 give 2:07.
						DuringTime.text = (MidenoSchoolOpenData.Instance.CDTime - DuringMinutes-1).ToString() + ":" + DuringSeconds.ToString();
					}
					else
					{
						DuringTime.text = (MidenoSchoolOpenData.Instance.CDTime - DuringMinutes-1).ToString() + ":0" + DuringSeconds.ToString(); 
					}
			
					// Ends the cooldown when elapsed minutes reach PerTime, or when the shown
					// minutes are zero and the seconds are negative. It then resets the stored
					// timers and reopens the button.
					if (DuringMinutes >= PerTime || (MidenoSchoolOpenData.Instance.CDTime - DuringMinutes-1== 0 && DuringSeconds<0))
					{
						MidenoUserPrefs.SetBool(canLottery, true);
						MidenoUserPrefs.SetInt(Minutes,0);
						MidenoUserPrefs.SetInt(Seconds, 0);
						setLotteryBtnState(MidenoPurchaseButtonType.Get);
					}

				}
				
			}
			
		}

		

		protected void setLotteryBtnState(MidenoPurchaseButtonType value1)
		{
			LotteryPurchase = value1;
		}

		protected void Lottery()
		{
			List<MidenoSchoolOpenLotteryData> datas = MidenoSchoolOpenData.Instance.midenoSchoolOpenCusumeData;
			int ranvalue = UnityEngine.Random.Range(1, 100);
			int count = 0;
			for (int i = 0; i < datas.Count; i++)
			{
				schoolOpenConsumeData = datas[i];
				// Random.Range excludes its maximum, so ranvalue runs from 1 to 99, and the
				// thresholds are cumulative whole percents. For example, chances 0.5, 0.3 and 0.2
				// give 50, 80 and 100, so a roll of 65 picks the second entry. If the chances sum
				// to less than ranvalue, nothing is granted.
				count = count + (int)(schoolOpenConsumeData.chance * 100f);
				if (ranvalue <= count)
				{
					
					getReward(schoolOpenConsumeData);
					break;
				}
				
			}
		}

		public long ChangeDataTimeToLong(DateTime dateTime)
		{
			// Measures a UTC time from 1970-01-01 UTC, whatever the device time zone.
			DateTime baseTime = new System.DateTime(1970,1,1,0,0,0,DateTimeKind.Utc);
			var dtTime = dateTime.Subtract(baseTime);
			long nTime = dtTime.Ticks; 
			// Dropping the last four digits divides the tick count by 10,000, turning 100-ns ticks
			// into milliseconds: 17000000000000000 ticks become 1700000000000.
			nTime = long.Parse(nTime.ToString().Substring(0, nTime.ToString().Length - 4)); 
					
			return nTime;
		}

		public override void StartInit()
		{
			PerTime = MidenoSchoolOpenData.Instance.CDTime;
			
			// A stored day change resets today's count to the configured LotteryCount and forces
			// the button state to be chosen again.
			if (MidenoUserPrefs.GetBool(DaychangeKey, false))
			{
				Debug.Log("Daychange :" +MidenoUserPrefs.GetBool(DaychangeKey, false));
				count = MidenoSchoolOpenData.Instance.LotteryCount;
				MidenoUserPrefs.SetInt(TodayLotteryCount, count);
				isFirstTime = true;
				DayChange = true;
			}

			countT = MidenoUserPrefs.GetInt(TodayLotteryCount, 3);
			ChanceCountT.text = countT.ToString();
			if (isFirstTime)
			{
				// On that pass the button becomes Get after a day change or when canLottery is
				// stored true, and IsGet otherwise, which leaves Update to run the cooldown.
				if (DayChange||MidenoUserPrefs.GetBool(canLottery, false))
				{

					setLotteryBtnState(MidenoPurchaseButtonType.Get);
					DayChange = false;
				}
				else
				{
					setLotteryBtnState(MidenoPurchaseButtonType.IsGet);
				}

				isFirstTime = false;
			}
			
			
			

		}

		protected void getReward(MidenoSchoolOpenLotteryData schoolOpenConsumeData)
		{
			int miniamount = schoolOpenConsumeData.MiniAmount;
			int maxAmount = schoolOpenConsumeData.MaxAmount;
			// Integer Range excludes its maximum, so the amount runs from MiniAmount to MaxAmount
			// - 1.
			int amount = Random.Range(miniamount, maxAmount);
			
			MidenoPluginManage.Instance.Purchase(schoolOpenConsumeData.type, amount);
			
		}
	}
}
