/*
 * Controller for the school-open notice dialog; it binds its notice view and model types and adds
 * no setup of its own.
 */
using UnityEngine;

namespace Mideno.Common.UI
{
    public class MidenoDlgSchoolOpenNoticeCtl : MidenoDlgNoticeCtl<MidenoDlgSchoolOpenNoticeView, MidenoDlgSchoolOpenNoticeMod>
    {
        protected override void AwakeInit()
        {

        }
    }
}
