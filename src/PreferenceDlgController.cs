/*
 * View for the preference purchase dialog: Refresh writes the given price into priceText, and the
 * actions are closing and buying.
 */
using UnityEngine;
using UnityEngine.UI;

public class PreferenceDlgController : MidenoAnimateDialogController<ScaleDialogAnimate> {

    public Text priceText;
    public override string[] actions{
		get{ return new string[] { "DlgClose", " Buy_Preference"};}
	}
    public void Refresh(string price) {
        priceText.text = price;
    }
	public override void OnEnter ()
	{
		base.OnEnter ();


	}
}
