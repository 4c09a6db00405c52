/*
 * Handles the single action name it advertises by opening the preference dialog, and returns false
 * for any other name.
 */
using UnityEngine;

[MidenoActionType(MidenoActionType.Common)]
public class TTCRAction : ActionControllerAbstract {
    public override string[] actions {
        get {
            return new string[]
            {
                "TTCR_OpenPreference"
            };
        }
    }
    public override bool OnAction(string action, object data) {
        // Logs at error level on every call, whatever the action.
        Debug.LogError("on action");
        bool result = true;

        switch (action) {
            case "TTCR_OpenPreference":
                MidenoDialogStateManage.Instance.OpenDialog(MidenoDialogEnum.Preference);
                break;
            default:
                result = false;
                break;
        }

        return result;
    }
}
