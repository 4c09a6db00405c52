using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// A dialog button that sends its Action to the dialog manager when tapped; a disabled one sends
/// nothing.
/// </summary>
public class MidenoGameActionButton : MonoBehaviour, IPointerClickHandler
{
	public string Action;

	public void OnPointerClick(PointerEventData eventData)
	{
		if (!enabled) {
			return;
		}
		MidenoDialogStateManage.Instance.FireAction(Action);
	}
}
