/*
 * Holds the course dialog's reward-button state: it derives from two stored flags whether the
 * reward may be claimed, and pushes each change to subscribers through UpdataRewardStatus.
 */
using System;
using UnityEngine;

namespace Mideno.Common.UI
{
    public class MidenoDlgSchoolOpenCourseMod : MidenoDlgMod
    {
        public Action<bool> UpdataRewardStatus;
        protected bool buttonStatus;
        protected MidenoPurchaseButtonType sumPurchase;
        public Action<MidenoPurchaseButtonType> UpdataPurchasePanelSumButton;

        public MidenoDlgSchoolOpenCourseMod()
        {
        }

        #region IMidenoDialogMod
        /// <summary>
        /// The setter raises UpdataRewardStatus on every assignment, even when the value is
        /// unchanged, so assigning it is how the view gets refreshed.
        /// </summary>
        public bool ButtonStatus
        {
            get { return buttonStatus; }
            set
            {
                buttonStatus = value;
                if (UpdataRewardStatus != null)
                {
                    UpdataRewardStatus(buttonStatus);
                }
            }
        }


        public void ReceiveLoginReward()
        {
            bool state = MidenoSchoolOpenCourseData.getRewardStatus();
            if (!state)
            {
                // Marks the reward taken before granting it, so the following StartInit sees the
                // flag and turns the button off; a later call finds the flag set and does nothing.
                MidenoSchoolOpenCourseData.setRewardStatus(true);
                MidenoPluginManage.Instance.Purchase(MidenoSchoolOpenData.Instance.MidenoCourseData.Purchase, MidenoSchoolOpenData.Instance.MidenoCourseData.Amount);
                StartInit();
            }
        }
        
        public override void StartInit()
        {
            bool state = MidenoSchoolOpenCourseData.getRewardStatus();
            bool savePicState = MidenoSchoolOpenCourseData.getSavePicflag();
            // The button is enabled only when a picture is saved and the reward is unclaimed; if
            // the reward is claimed or no picture is saved yet, it is disabled.
            if (savePicState && !state)
            {
                ButtonStatus = true;
            }
            else
            {
                ButtonStatus = false;
            }
        }
        
        #endregion
    }
}
