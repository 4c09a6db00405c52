using UnityEngine;

/// <summary>
/// Base for a dialog state that owns one instantiated prefab and its controller of type C.
/// </summary>
public abstract class MidenoDialogStateBase<C>:MidenoDialogStateAbstract where C:MidenoDialogControllerAbstract
{
	public C DialogController;
	protected GameObject Dialog;

	/// <summary> dialog can be unloaded from GUI manager. (The UI will be loaded again when switched to) </summary>
	public bool UnloadGuiOnExit;
	public bool ChangeState(MidenoDialogStateInterface dialog,object data = null)
	{
		return MidenoDialogStateManage.Instance.ChangeState(dialog,data);
	}
	/// <summary>
	/// Handles only "DlgClose" by clearing the manager's state; returns false for all else so
	/// subclasses can continue.
	/// </summary>
	public override bool OnAction (string action,object data = null)
	{
		if (action.Equals ("DlgClose")) {
			ChangeState (null,null);
			return true;
		}
		return false;
	}

	public override void OnEnter (object data=null)
	{
		LoadGui();
	}

	/// <summary>
	/// Calls the controller's OnExit, which destroys the object, then drops both references so
	/// LoadGui can run again.
	/// </summary>
	public void UnLoad() {
		if (this.Dialog != null) {
			DialogController.OnExit ();
			Dialog = null;
			DialogController = null;
		}
	}

	/// <summary>
	/// Does nothing if a dialog is already loaded, so a repeated enter cannot create a second copy.
	/// </summary>
	protected void LoadGui() {
		if (Dialog != null) {
			Debug.LogWarning("LoadGui dialog != null");
			return;
		}
		UnloadGuiOnExit = true;
		InstantiateDialog ();
		// worldPositionStays false keeps the prefab's local layout under the dialog parent.
		Dialog.transform.SetParent (MidenoUIHelper.Instance.dialogParent,false);
	}

	protected void InstantiateDialog() {
		// Requires the concrete class to carry exactly one attribute, the MidenoDialogAttribute;
		// otherwise the attribute is null and this line throws.
		MidenoDialogAttribute atrribute = (MidenoDialogAttribute)MidenoUIHelper.Instance.GetAtrribute (GetType());
		string PrefabName = atrribute.PrefabName;
		GameObject GOPrefab = MidenoResourceManage.Load<GameObject> (PrefabName);
		this.Dialog = GameObject.Instantiate (GOPrefab) as GameObject;
		DialogController = this.Dialog.GetComponent<C> ();
	}

	public override void OnExit ()
	{
		if (UnloadGuiOnExit) {
			UnLoad ();
		}
	}
}
