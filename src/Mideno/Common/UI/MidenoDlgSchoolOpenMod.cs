/*
 * Model for the school-open activity dialog; its only job is to set the dialog key.
 */
using UnityEngine;


namespace Mideno.Common.UI
{
    public class MidenoDlgSchoolOpenMod : MidenoDlgActivityMod
    {
        protected override void AwakeInit()
        {
            DlgKeyName = "sr-dp";
        }
    }
}
