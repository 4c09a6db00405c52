/*
 * Controller for the lottery dialog: it binds the model's button state to the view, counts page
 * openings under ClickLotteryCount and passes Confirm to the draw. It ignores Ok and reinitialises
 * the model each time the dialog is shown.
 */
using UnityEngine;

namespace Mideno.Common.UI
{
	public class MidenoDlgSchoolOpenLotteryCtl : MidenoDlgCtl<MidenoDlgschoolOpenLotteryView, MidenoDlgschoolOpenLotteryMod>
	{
		public MidenoDlgSchoolOpenLotteryCtl()
		{
		}

		protected override void Awake()
		{
			base.Awake();
		}
		
		protected override void AddEvent()
		{
			MidenoDlgMod.UpdataLotterryButton += MidenoDlgView.UpdataLotterryButton;
			// This uses MidenoUserPrefs, unlike the JKSaveUserPrefs counters in the other
			// dialogs.
			int count = MidenoUserPrefs.GetInt(MidenoDlgschoolOpenLotteryMod.ClickLotteryCount, 0);
			count++;
			MidenoUserPrefs.SetInt(MidenoDlgschoolOpenLotteryMod.ClickLotteryCount, count);
			MidenoPluginManage.Instance.AddTrackingEvent("SchoolOpen", "gachapage", count);
			
		}

		protected override void RemoveEvent()
		{
			MidenoDlgMod.UpdataLotterryButton -= MidenoDlgView.UpdataLotterryButton;
		}

		public override void OnButtonClick(MidenoButtonAction action, object data)
		{
			switch (action)
			{
				case MidenoButtonAction.Confirm:
					JKDebug.Log("Confirm");
					// A draw happens only if the model's button state is Get and today's stored
					// count is above zero.
					MidenoDlgMod.ReceiveLotteryReward();
					

					break;
				
				case MidenoButtonAction.Ok:

					break;

				default:
					base.OnButtonClick(action, data);
					break;
			}
		}

		protected override void OnShow()
		{
			base.OnShow();
			// Runs after the base show. StartInit refreshes the remaining-count text every time,
			// but it sets the button state only on its first run or after a day change.
			MidenoDlgMod.StartInit();
		}

	}
}
