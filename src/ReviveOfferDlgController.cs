/*
 * Holds the Revive Offer dialog's price label and declares the action names the dialog exposes,
 * and its base class provides the scale animation. Refresh writes the price string that
 * ReviveOfferDlgState supplies on entry.
 */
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
public class ReviveOfferDlgController : MidenoAnimateDialogController<ScaleDialogAnimate>
{
    public Text priceText;

    /// <summary>
    /// The buy entry has a leading space, matching the case label in ReviveOfferDlgState.OnAction.
    /// </summary>
    public override string[] actions
    {
        get
        {
            return new string[] {
                "DlgClose",
                " Buy_ReviveOffer",
            };
        }
    }

    public void Refresh(string price)
    {
        priceText.text = price;
        
    }

    public override void OnEnter()
    {
        base.OnEnter();
    }
}
