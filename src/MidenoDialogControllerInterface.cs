/*
 * Base for dialog view components. Each lists the action names it offers and gets an entry hook;
 * on exit it destroys its own GameObject.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public partial interface MidenoDialogControllerInterface
{
	string[] actions { get; }
}

public abstract class MidenoDialogControllerAbstract : UIBehaviour,MidenoDialogControllerInterface
{
	public abstract string[] actions{ get; }

	public virtual void OnEnter ()
	{
	
	}

	public virtual void OnExit ()
	{
		GameObject.Destroy(this.gameObject);

	}

	public MidenoGameActionButton GetButtonByAction(string action)
	{
		// Only active children are searched. The first button whose Action equals the name is
		// returned; otherwise an error is logged and null returned.
		MidenoGameActionButton[] buttons = GetComponentsInChildren<MidenoGameActionButton>();
		for (int i = 0; i < buttons.Length; i++) {
			MidenoGameActionButton button = buttons [i];
			if (button.Action.Equals (action)) {
				return button;
			}
		}
		Debug.LogError (action + " action button not exist");
		return null;
	}
}
