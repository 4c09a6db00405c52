/*
 * Notice view for the school-open activity; it adds nothing to the base notice view.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Mideno.Common.UI
{
    public class MidenoDlgSchoolOpenNoticeView : MidenoDlgNoticeView
    {


    }
}
