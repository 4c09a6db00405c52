/*
 * Controller for the school-open activity dialog; it binds its view and model types and adds no
 * setup of its own.
 */
using UnityEngine;

namespace Mideno.Common.UI
{
    public class MidenoDlgSchoolOpenCtl : MidenoDlgActivityCtl<MidenoDlgSchoolOpenView, MidenoDlgSchoolOpenMod>
    {
        protected override void AwakeInit()
        {

        }
    }
}
