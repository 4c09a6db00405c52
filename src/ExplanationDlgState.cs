/*
 * Opens the message dialog and fills it from the data argument, then closes on DlgClose.
 */
using UnityEngine;

[MidenoDialog(MidenoDialogEnum.Explaination,"dlg_Explanation")]
public class ExplanationDlgState : MidenoDialogStateBase<ExplanationDlgController> {
	public override void OnEnter (object data=null)
	{
		base.OnEnter (data);
		// data must be a string array of at least two items, title then body; anything else throws
		// here. GiftCodeDlgState passes an empty title.
		DialogController.refresh (((string[])data) [0], ((string[])data) [1]);
	}
	public override bool OnAction (string action, object data = null)
	{
		base.OnAction (action, data);
		switch (action) {
		case "DlgClose":
			ChangeState (null,null);
			break;
		default:
			if (!action.StartsWith ("o7", System.StringComparison.OrdinalIgnoreCase)) {
				Debug.LogWarning (action + "  not exist in current dialog");
			}
			return false;
		}
		return true;
	}

	public override void OnUpdate ()
	{

	}
}
