/*
 * Displays the top-up coin-reward dialog. AwakeInit locates the child objects and then calls
 * LoadText. LoadText writes the PayContext line from the MidenoSummerData singleton into the
 * title. It then asks MidenoCommonFun.InistanceObject to populate TextGroup from a prefab, passing
 * the SummerPayList count, and labels each resulting child with its tier's top-up money and coin
 * amount. The public Updata methods and RegisterButton pass their input straight to the purchase
 * panel. AwakeInit must therefore run before any of them, or the panel reference is still null.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Mideno.Common.UI
{
    //充值返金币视图
    public class MidenoDlgSummerPayBackCoinView : MidenoDlgView
    {
        public MidenoDlgSummerPayBackCoinView() { }
        //文字物体
        protected GameObject TextGroup { get; set; }
        //文字内容
        protected Text TextContent { get; set; }
        //显示购买次数的物体
        protected MidenoPurchasePanel MidenoPurchasePanelBackCoin { get; set; }
        /// <summary>
        /// 初始化界面组件
        /// </summary>
        public override void AwakeInit()
        {
            base.AwakeInit();
            TextGroup = transform.Find("TextGroup").gameObject;
            TextContent = transform.Find("Title/TextContent").GetComponent<Text>();
            MidenoPurchasePanelBackCoin = transform.Find("Purchase/jk_ui_PurchasePanelLogin").GetComponent<MidenoPurchasePanel>();
            // LoadText reads TextGroup and TextContent, so it has to run after the Find lookups
            // above have assigned them.
            LoadText();
        }

        /// <summary>
        /// 对话框按钮事件注入
        /// </summary>
        /// <param name="callback">按钮回调</param>
        public override void RegisterButton(MidenoButtonActionCallback callback)
        {
            // The panel's Confirm button is wired to the same callback the base dialog receives,
            // so a claim press reaches the caller like any other dialog button.
            MidenoPurchasePanelBackCoin.RegisterButton(MidenoButtonAction.Confirm, callback);
            base.RegisterButton(callback);
        }

        /// <summary>
        /// 读取文案
        /// </summary>
        protected void LoadText()
        {
            if (TextContent != null && MidenoSingleton<MidenoSummerData>.Instance.PayContext != null)
            {
                // The leading spaces indent the first line of the context text. If PayContext is
                // null, the title keeps whatever text the prefab already had.
                TextContent.text = $"     {MidenoSingleton<MidenoSummerData>.Instance.PayContext}";
            }
            MidenoCommonFun.InistanceObject(MidenoSingleton<MidenoResourceManager>.Instance.MainUIPath(),
             MidenoSummerTextPrefeb.PrefebName, TextGroup, MidenoSingleton<MidenoSummerData>.Instance.SummerPayList.Count);
            List<MidenoSummerPayData> listText = MidenoSingleton<MidenoSummerData>.Instance.SummerPayList;
            // Child i is labelled from SummerPayList entry i, so the order of the instantiated
            // children has to match the list order.
            for (int i = 0; i < TextGroup.transform.childCount; i++)
            {
                Text text = TextGroup.transform.GetChild(i).GetComponent<Text>();
                text.text = $"累计充值{listText[i].Money}元:{listText[i].Amount}金币";
            }
        }

        /// <summary>
        /// 更新已兑换的文本
        /// </summary>
        /// <param name="purType">购买类型</param>
        /// <param name="_amount">数量</param>
        public void UpdataPurchasePanelPurchase(MidenoPurchaseType purType, int _amount)
        {
            MidenoPurchasePanelBackCoin.SetPurchaseContext(purType, _amount);
        }

        /// <summary>
        /// 更新累计充值金额
        /// </summary>
        /// <param name="paymoney">累计充值金额</param>
        public void UpdataPayMoney(double paymoney)
        {
            // The format "0.##" keeps at most two decimals and drops trailing zeros, so 12.5 shows
            // as "12.5", 30.0 as "30" and 9.999 rounds to "10".
            string moneytypestring = $"当前累计充值金额:{paymoney.ToString("0.##")}元";
            MidenoPurchasePanelBackCoin.ShowText(moneytypestring);
        }

        /// <summary>
        /// 更新领取按钮
        /// </summary>
        /// <param name="midenoReceiveType">按钮状态</param>
        public void UpdataPurchasePanelPayMoneyButton(MidenoPurchaseButtonType midenoReceiveType)
        {
            MidenoPurchasePanelBackCoin.ShowButton(midenoReceiveType);
        }
    }
}
