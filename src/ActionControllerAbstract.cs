/*
 * Declares an abstract action controller that lists the action names it handles and receives each
 * action with a data object through OnAction, which returns a bool, plus string constants naming
 * the actions.
 */
using UnityEngine;

public abstract class ActionControllerAbstract : ActionControllerInterface
{
    public abstract string[] actions
    {
        get;
    }

    public abstract bool OnAction(string action, object data);
}
public class ActionEnum
{
    public const string DlgClose = "DlgClose";
    public const string DlgComfirm = "DlgComfirm";
    public const string CheckIn = "CheckIn";
    public const string ExchangeGiftCode = "ExchangeGiftCode";

    public const string Buy_Preference = " Buy_Preference";
    public const string Buy_ReviveOfffer = " Buy_ReviveOffer";

    public const string O7_Pay = "O7_Pay";
    public const string O7_LoadScene = "O7_LoadScene";

    public const string TTCR_OpenPreference= "TTCR_OpenPreference";
}
