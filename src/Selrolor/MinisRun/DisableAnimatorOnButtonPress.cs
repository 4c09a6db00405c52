/*
 * Pauses the serialized Animator while a pointer is held down on this UI element, and resumes it
 * when the pointer is released.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace Selrolor.MinisRun
{
	public class DisableAnimatorOnButtonPress : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
	{
		[SerializeField]
		private Animator animator;

		public void OnPointerDown(PointerEventData eventData)
		{
			animator.enabled = false;
		}

		public void OnPointerUp(PointerEventData eventData)
		{
			animator.enabled = true;
		}
	}
}
