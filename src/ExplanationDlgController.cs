/*
 * View for a simple message dialog: refresh writes a title and a body into the two serialized Text
 * fields, and the only action is closing.
 */
using UnityEngine;
using UnityEngine.UI;

public class ExplanationDlgController : MidenoAnimateDialogController<ScaleDialogAnimate> {

	[SerializeField]private Text _title;
	[SerializeField]private Text _content;

	public override string[] actions{
		get{ return new string[] { "DlgClose"};}
	}

	public void refresh(string title,string content) {
		this._title.text = title;
		this._content.text = content;
	}
	public override void OnEnter ()
	{
		base.OnEnter ();

	}

}
