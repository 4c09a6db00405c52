/*
 * Model for the daily sign-in dialog. StartInit loads the login-day count and today's claim state
 * from MidenoSchoolOpenLoginData, and the property setters push each value to the view through
 * their Action fields. A claim grants the configured login reward, moves today's state to IsGet
 * both in memory and in storage, and records tracking counts.
 */
using System;
using UnityEngine;

namespace Mideno.Common.UI
{
    public class MidenoDlgSchoolOpenLoginMod : MidenoDlgMod
    {
        public Action<int> UpdataSumLevel;
        public Action<int> UpdataLoginDay;
        public Action<MidenoPurchaseButtonType> UpdataPurchasePanelLoginButton;
        public Action<MidenoPurchaseButtonType> UpdataPurchasePanelSumButton;
        protected int sumLevel;
        protected int loginDays;
        protected MidenoPurchaseButtonType loginPurchase;
        protected MidenoPurchaseButtonType sumPurchase;
        
        public MidenoDlgSchoolOpenLoginMod()
        {
        }

        #region IMidenoDialogMod
        
        /// <summary>
        /// These setters raise their event on every assignment, with no check for a changed value.
        /// </summary>
        public int SumLevel
        {
            get { return sumLevel; }
            set
            {
                sumLevel = value;
                if (UpdataSumLevel != null)
                {
                    UpdataSumLevel(sumLevel);
                }
            }
        }
        
        public int LoginDays
        {
            get { return loginDays; }
            set
            {
                loginDays = value;
                if (UpdataLoginDay != null)
                {
                    UpdataLoginDay(loginDays);
                }
            }
        }
        
        public MidenoPurchaseButtonType LoginPurchase
        {
            get { return loginPurchase; }
            set
            {
                loginPurchase = value;
                if (UpdataPurchasePanelLoginButton != null)
                {
                    UpdataPurchasePanelLoginButton(loginPurchase);
                }
            }
        }

        public void ReceiveLoginReward()
        {
            if (LoginPurchase == MidenoPurchaseButtonType.Get)
            {
                // Grants the reward type and value from MidenoLoginData. The IsGet state set right
                // after is what blocks a second claim on the same day.
                MidenoPluginManage.Instance.Purchase(MidenoSchoolOpenData.Instance.MidenoLoginData.RewardType, MidenoSchoolOpenData.Instance.MidenoLoginData.RewardValue);
                MidenoPluginManage.Instance.AddTrackingEvent("SchoolOpen", "login-reward");
                SetLoginState(MidenoPurchaseButtonType.IsGet);
                int index = JKSaveUserPrefs.Instance.GetInt("SignKey", 0);
		        index++;
		        MidenoPluginManage.Instance.AddTrackingEvent("SchoolOpen", "sign", index);
		        JKSaveUserPrefs.Instance.SetInt("SignKey", index);
		        // Unix seconds: ticks past 1970-01-01 divided by ten million.
		        MidenoPluginManage.Instance.AddTrackingEvent("SchoolOpen", "sign_time", (DateTime.UtcNow.ToUniversalTime().Ticks - 621355968000000000L) / 10000000L);
            }
        }
        
        protected void SetLoginState(MidenoPurchaseButtonType value)
        {
            // The property is set first so the view is notified; the same value is then stored
            // under today's local-date key.
            LoginPurchase = value;
            MidenoSchoolOpenData.Instance.MidenoSchoolOpenLoginData.SetPurchaseLogin(DateTime.Now, LoginPurchase);
        }

        public override void StartInit()
        {
            LoginDays = MidenoSchoolOpenData.Instance.MidenoSchoolOpenLoginData.GetLoginDays();
            // Reads the state stored for the current local date; a date with no entry reads as
            // enum value 1, the default in GetPurchaseLogin.
            LoginPurchase = MidenoSchoolOpenData.Instance.MidenoSchoolOpenLoginData.GetPurchaseLogin(DateTime.Now);
        }


        #endregion
    }
}
