/*
 * Drives the Revive Offer dialog, which the MidenoDialog attribute binds to dlg_ReviveOffer. It
 * follows the same price and purchase pattern as PreferenceDlgState, with a different product id.
 * On entry the controller receives the store price, or XX when there is no store entity, no
 * product data, or an exception. Buying leaves the dialog open, and closing it during gameplay
 * continues the revive check.
 */
using System;
using UnityEngine;
using Mideno.Common.UI;
using UnityEngine.UI;
using Selrolor.MinisRun;
using UnityEngine.Events;
using DG.Tweening;
using Mideno.Common.Net;

/// <summary>
/// Revive Offer Dialog
/// </summary>
[MidenoDialog(MidenoDialogEnum.ReviveOffer, "dlg_ReviveOffer")]
public class ReviveOfferDlgState : MidenoDialogStateBase<ReviveOfferDlgController>
{
    public const string produceID = "com.renrebex.talkingtomcandyrun.item.morelife";
    public ReviveOfferDlgState()
    {
    }

    public override void OnEnter(object data = null)
    {
        base.OnEnter(data);
        DialogController.Refresh(getPriceDesc());
    }

    public string getPriceDesc()
    {
        string defaultPrice = "XX";
        try
        {
            if(MidenoUtil.instance._stateContext.valvaTorEntity != null)
            {
                IAPsData? produceIapData = TTCR_Util.GetIapDataByProduceId(produceID);
                if (produceIapData != null)
                {
                    defaultPrice = produceIapData.Value.Price;
                }
            }
        }
        catch
        {
            defaultPrice = "XX";
        }
        return defaultPrice;
    }

    /// <summary>
    /// Queues the IapNotAvailable explanation when valvaTorEntity is null, then creates the
    /// purchase request entity in either case. The dialog is not closed here.
    /// </summary>
    public void BuyReviveOffer()
    {
        if(MidenoUtil.instance._stateContext.valvaTorEntity == null)
        {
            var dlg = MidenoUtil.instance._uiContext.CreateEntity();
            dlg.isUIAction = true;
            dlg.AddUIDisplayExplanation(ExplanationType.IapNotAvailable);
        }

        var entity = MidenoUtil.instance._stateContext.CreateEntity();
        entity.AddValvaTorIapBuyRequest(produceID, null);
    }

    #region action

    public override bool OnAction(string action, object data = null)
    {
        base.OnAction(action, data);

        switch (action)
        {
            case "DlgClose":
                {
                    ChangeState(null);
                    // ReviveCheck runs after the state change, and only when the in-game HUD
                    // screen is active at the time of closing.
                    if(TTCR_Util.activeScreen == ScreenId.IngameHUD)
                    {
                        MidenoUtil.instance.ReviveCheck();
                    }
                }
                break;

            case " Buy_ReviveOffer":
                {
                    BuyReviveOffer();
                }
                break;
            default:
                if (!action.StartsWith("o7", StringComparison.OrdinalIgnoreCase))
                    UnityEngine.Debug.LogWarning(action + "  not exist in current dialog");
                return false;
        }

        return true;
    }

    public override void OnUpdate()
    {
        // Escape fires the same DlgClose action that the close button uses, so it also reaches the
        // ReviveCheck step.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            MidenoDialogStateManage.Instance.FireAction("DlgClose");
        }
    }

    #endregion action

}
