/*
 * The notice controller subscribes ShowNoticeText to the model's UpdataNoticeText while the dialog
 * is enabled.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Mideno.Common.UI
{
    public abstract class MidenoDlgNoticeView : MidenoDlgView
    {
        [SerializeField] protected Text NoticeText;

        public void ShowNoticeText(string text)
        {
            NoticeText.text = text;
        }
    }
}
