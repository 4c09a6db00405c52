/*
 * Shows or hides the skater. Show activates the object, fires the enter trigger and enables the
 * collider. Hide fires the exit trigger and disables the collider but leaves the object active.
 */
using UnityEngine;

namespace Selrolor.MinisRun
{
    public class SkaterBehaviour : MonoBehaviour
    {
		[SerializeField] private Animator animator;
		[SerializeField] private Collider2D collider;

		public Collider2D SkaterCollider
		{
			get
			{
				return collider;
			}
		}

		void Start()
		{
			gameObject.SetActive(false);
			Hide();
		}
		
		public void Show()
		{
			gameObject.SetActive(true);
			animator.SetTrigger("enter");
			collider.enabled = true;
		}
		
		public void Hide()
		{
			animator.SetTrigger("exit");
			collider.enabled = false;
		}
	}
}
