/*
 * View for the spend-back coin dialog. It finds its child objects by fixed paths and builds one
 * text line per spend tier. It also exposes update methods that the controller hooks to model
 * events, which set the purchase panel's reward, total text and button state.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Mideno.Common.UI
{
    public class MidenoDlgSummerConsumeBackCoinView : MidenoDlgView
    {

        protected GameObject TextGroup { get; set; }
        protected Text TextContent { get; set; }
        protected MidenoPurchasePanel MidenoPurchasePanelBackCoin { get; set; }

        public override void AwakeInit()
        {
            base.AwakeInit();
            TextGroup = gameObject.transform.Find("TextGroup").gameObject;
            TextContent = gameObject.transform.Find("Title/TextContent").GetComponent<Text>();
            // All three paths must exist under the dialog object; a missing child leaves Find
            // returning null, and the chained call on it then throws.
            MidenoPurchasePanelBackCoin = gameObject.transform.Find("Purchase/jk_ui_PurchasePanelLogin").GetComponent<MidenoPurchasePanel>();
            LoadText();
        }
        public override void RegisterButton(MidenoButtonActionCallback callback)
        {
            // The panel's button is bound to Confirm with the same callback before the base
            // registration, so pressing it reports Confirm to the controller.
            MidenoPurchasePanelBackCoin.RegisterButton(MidenoButtonAction.Confirm, callback);
            base.RegisterButton(callback);
        }
        protected void LoadText()
        {
            // The intro text is replaced only when both the Text component and the config text
            // exist; otherwise the prefab's own text stays.
            if (TextContent != null && MidenoSingleton<MidenoSummerData>.Instance.ConsumeContext != null)
            {
                TextContent.text = "     " + MidenoSingleton<MidenoSummerData>.Instance.ConsumeContext;
            }
            // Creates one text prefab instance per tier under TextGroup. The loop below pairs
            // child i with tier i, so the child order must follow the tier list.
            MidenoCommonFun.InistanceObject(MidenoSingleton<MidenoResourceManager>.Instance.MainUIPath(), MidenoSummerTextPrefeb.PrefebName, TextGroup, MidenoSingleton<MidenoSummerData>.Instance.SummerConsumeList.Count);
            List<MidenoSchoolOpenLotteryData> SummerConsumeList = MidenoSingleton<MidenoSummerData>.Instance.SummerConsumeList;
            for (int i = 0; i < TextGroup.transform.childCount; i++)
            {
                Text PerText = TextGroup.transform.GetChild(i).GetComponent<Text>();

                // Each line shows a tier's spend threshold (PayAmount) and its coin reward
                // (Amount).
                PerText.text = string.Format("累计消费{0}金币:{1}金币", SummerConsumeList[i].PayAmount, SummerConsumeList[i].Amount);
            }

        }
        public void UpdataPurchasePanelPurchase(MidenoPurchaseType purType, int _amount)
        {
            MidenoPurchasePanelBackCoin.SetPurchaseContext(purType, _amount);
        }

        public void UpdataConsumeMoney(double Consumemoney)
        {
            // The 0.## format drops trailing zeros and keeps at most two decimals; for example,
            // 120 prints as 120 and 99.456 prints as 99.46.
            string Text = string.Format("当前累计消费金币:{0}金币", Consumemoney.ToString("0.##"));
            MidenoPurchasePanelBackCoin.ShowText(Text);

        }
        public void UpdataPurchasePanelConsumeMoneyButton(MidenoPurchaseButtonType midenoReceiveType)
        {
            MidenoPurchasePanelBackCoin.ShowButton(midenoReceiveType);
        }
    }
}
