/*
 * Drives the Preference purchase dialog, which the MidenoDialog attribute binds to dlg_Preference.
 * On entry it looks up the price of its product id and passes it to the controller. The price
 * falls back to XX when valvaTorEntity is null, the product lookup returns nothing, or the lookup
 * throws. The buy action queues an IAP purchase request entity for the product and then closes the
 * dialog.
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
///  Preference IAP Dialog
/// </summary>
[MidenoDialog(MidenoDialogEnum.Preference, "dlg_Preference")]
public class PreferenceDlgState : MidenoDialogStateBase<PreferenceDlgController>
{
    public const string produceID = "com.renrebex.talkingtomcandyrun.chest.epic";
    public PreferenceDlgState()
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
            if (MidenoUtil.instance._stateContext.valvaTorEntity != null)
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
    /// When valvaTorEntity is null, a UI entity that displays the IapNotAvailable explanation is
    /// created. The buy request entity is then created in either case, and the dialog closes
    /// through DlgClose.
    /// </summary>
    public void BuyPreference()
    {
        if (MidenoUtil.instance._stateContext.valvaTorEntity == null)
        {
            var dlg = MidenoUtil.instance._uiContext.CreateEntity();
            dlg.isUIAction = true;
            dlg.AddUIDisplayExplanation(ExplanationType.IapNotAvailable);
        }

        var entity = MidenoUtil.instance._stateContext.CreateEntity();
        entity.AddValvaTorIapBuyRequest(produceID, null);
        OnAction("DlgClose");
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
                }
                break;

            // The action string fired from the dialog must match this label exactly, including the
            // leading space.
            case " Buy_Preference":
                {
                    BuyPreference();
                }
                break;
            // Unknown actions return false, and names that start with o7 in any case skip the
            // warning.
            default:
                if (!action.StartsWith("o7", StringComparison.OrdinalIgnoreCase))
                    UnityEngine.Debug.LogWarning(action + "  not exist in current dialog");
                return false;
        }

        return true;
    }

    public override void OnUpdate()
    {
        
    }

    #endregion action

}
