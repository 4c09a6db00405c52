using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Entitas;
using System;

/// <summary>
/// Holds the single current dialog and routes actions to it first, then to global action
/// controllers.
/// </summary>
public class MidenoDialogStateManage : MonoBehaviour
{
	private static MidenoDialogStateManage _instance = null;

	private MidenoDialogStateInterface CurrentState;

	public bool ForceStateReload = false;

	public static MidenoDialogStateInterface _CurrentState{ get { 
			return Instance.CurrentState;
		}}

	public List<ActionControllerAbstract> actionControlList;

	public GameObject MidenoCavas{ get {
			return GameObject.Find ("MidenoCanvas");
		}
	}
	public Camera camera{
		get { if(MidenoCavas!=null&&MidenoCavas.transform.FindChild("Camera")!=null)
			return MidenoCavas.transform.FindChild("Camera").GetComponent<Camera>(); return null;
		}
	}


	/// <summary>
	/// Creates a hidden GameObject with this component on first access and runs Init, so no scene
	/// setup is needed.
	/// </summary>
	public static MidenoDialogStateManage Instance {
		get {
			if (_instance == null) {
				GameObject obj = new GameObject ();
				_instance = obj.AddComponent<MidenoDialogStateManage> ();
				_instance.Init ();
			}

			return _instance;
		}
	
	}

	public void FireAction(string action, object data = null) {
		this.HandleAction (action, data);
	}

	/// <summary>
	/// Drops the canvas camera behind others until the named object is gone or inactive; throws if
	/// the camera is absent.
	/// </summary>
	public void HideUiTil(string ObjectName){
		camera.depth = -1;
		StartCoroutine (HideUI(ObjectName));
	}
	private IEnumerator HideUI(string ObjectName){
		// The first wait gives the named object time to appear before polling starts.
		yield return new WaitForSeconds (0.1f);
		while (true) {
			GameObject go = GameObject.Find (ObjectName);
			if (go == null || !go.activeSelf) {
				camera.depth = 1;
				break;
			}
			yield return new WaitForSeconds (0.05f);
		}
	}

	/// <summary>
	/// The current dialog gets first refusal; global controllers are tried in list order and the
	/// first to accept ends the search.
	/// </summary>
	public bool HandleAction(string action, object data = null) {
		bool hasHandled = false;
		if(this.CurrentState != null) {
			hasHandled = this.CurrentState.OnAction(action, data);
		}
		if(!hasHandled) {
			foreach(ActionControllerAbstract cont in actionControlList) {
				if(cont.OnAction(action, data)) {
					hasHandled = true;
					break;
				}
			}
		}
		return hasHandled;
	}
	/// <summary>
	/// Passing null exits and clears the current dialog; it always returns true.
	/// </summary>
	public bool ChangeState(MidenoDialogStateInterface newState, object data = null) {
		if(newState == null) {
			if(this.CurrentState != null) {
				this.CurrentState.OnExit();
			}
			this.CurrentState = null;
			return true;
		}

		// The same instance is not re-entered unless ForceStateReload is set, which is cleared
		// after one use.
		if(newState != this.CurrentState || this.ForceStateReload) {
			// A different previous state is exited before the new one is entered.
			if(this.CurrentState != null && this.CurrentState != newState) {
				this.CurrentState.OnExit();
			}
			this.CurrentState = newState;
			newState.OnEnter(data);
			this.ForceStateReload = false;
		}

		return true;
	}

	public bool IsCurrentDialogPresent() {
		return this.CurrentState != null;
	}

	/// <summary>
	/// If a dialog is currently present, close it. Otherwise do nothing and return true.
	/// </summary>
	/// <param name="data">Optional data passed along with the state change.</param>
	/// <returns>True, if no dialogs were present, or the close and change request was accepted. False otherwise.</returns>
	public bool CloseCurrentDialogIfPresent(object data) {
		if(this.CurrentState == null) {
			return true;
		}
		var ok = this.ChangeState(null, data);

		return ok;
	}

	/// <summary>
	/// If the given dialog is present as the current state, close it. Otherwise do nothing for this dialog.
	/// </summary>
	/// <returns>False, if the dialog is not the current state. Otherwise the result of the close request.</returns>
	public bool CheckAndCloseCurrentDialogIfPresent(MidenoDialogStateInterface dialog) {
		if(dialog != this.CurrentState) {
			return false;
		}

		return this.CloseCurrentDialogIfPresent(null);
	}

	/// <summary>
	/// If a dialog is currently present, close it. Otherwise do nothing and return true.
	/// </summary>
	public bool CloseCurrentDialogIfPresent() {
		return this.CloseCurrentDialogIfPresent(null);
	}

	/// <summary>
	/// Creates one instance of every ActionControllerAbstract subclass in its assembly; each needs
	/// a parameterless constructor.
	/// </summary>
	public void Init() {
		DontDestroyOnLoad (this);
		List<Type>listType = MidenoTypeTool.GetInhertClass<ActionControllerAbstract>();
		actionControlList = new List<ActionControllerAbstract>();
		foreach (Type type in listType) {
			actionControlList.Add (Activator.CreateInstance (type)as ActionControllerAbstract);
		}
	}

	/// <summary>
	/// Builds a new state instance each time, so a reopened dialog never reuses the earlier object.
	/// </summary>
	public void OpenDialog(MidenoDialogEnum DialogType,object data = null){
		Type diagType = MidenoUIHelper.Instance.GetDialogTypeByEnum (DialogType);
		ChangeState (Activator.CreateInstance (diagType) as MidenoDialogStateInterface,data);
	}

	void Start () {
		
	}

	// Update is called once per frame
	void Update ()
	{
		if (this.CurrentState == null) {
			return;
		}

		this.CurrentState.OnUpdate ();
	}
}
