/*
 * View for the gift code dialog, exposing the Text field holding the typed code and the close and
 * exchange actions.
 */
using UnityEngine;
using UnityEngine.UI;

public class GiftCodeDlgController : MidenoAnimateDialogController<ScaleDialogAnimate> {

	public override string[] actions{
		get{ return new string[] { "DlgClose","ExchangeGiftCode"};}
	}
	public Text GiftCodeText;
	public override void OnEnter ()
	{
		base.OnEnter ();


	}
}
