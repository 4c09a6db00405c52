/*
 * Controller for the double-coin dialog: it counts each time the dialog is enabled. On Confirm it
 * hands control back through DialogCallBack with the ToO7MiniGameWall action, and it counts and
 * timestamps the click. Other actions fall through to the base controller.
 */
using System;
using UnityEngine;

namespace Mideno.Common.UI
{
    public class MidenoDlgSchoolOpenDoubleCoinCtl : MidenoDlgCtl<MidenoDlgSchoolOpenDoubleCoinView, MidenoDlgSchoolOpenDoubleCoinMod>
    {
        public const string PrefabDoubleCoin = "SchoolOpen/iconDouble";

        public MidenoDlgSchoolOpenDoubleCoinCtl()
        {
        }
        protected override void OnEnable()
        {
	        // This runs on every enable, so showing the same dialog instance again also increments
	        // the stored page count.
	        int index = JKSaveUserPrefs.Instance.GetInt("DoublePageKey", 0);
	        index++;
	        MidenoPluginManage.Instance.AddTrackingEvent("SchoolOpen", "doublepage", index);
	        JKSaveUserPrefs.Instance.SetInt("DoublePageKey", index);
	        
        }
        public override void OnButtonClick(MidenoButtonAction action, object data)
        {
            switch (action)
            {
                case MidenoButtonAction.Confirm:
                {
	                MidenoDlgView.DialogCallBack(MidenoDialogAction.ToO7MiniGameWall, this);
	                int index = JKSaveUserPrefs.Instance.GetInt("DoubleKey", 0);
	                index++;
	                MidenoPluginManage.Instance.AddTrackingEvent("SchoolOpen", "double", index);
	                JKSaveUserPrefs.Instance.SetInt("DoubleKey", index);
	                // Reports the click time as Unix seconds, computed as ticks past 1970-01-01
	                // divided by ten million.
	                MidenoPluginManage.Instance.AddTrackingEvent("SchoolOpen", "double_time", (DateTime.UtcNow.ToUniversalTime().Ticks - 621355968000000000L) / 10000000L);
                    break;
                }
                
                default:
                    base.OnButtonClick(action, data);
                    break;
            }
        }
        
    }
    
}
