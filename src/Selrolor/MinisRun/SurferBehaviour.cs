using UnityEngine;

namespace Selrolor.MinisRun
{
	/// <summary>
	/// The surf board shown under the player while the surfer ability runs.
	/// </summary>
	public class SurferBehaviour : MonoBehaviour
	{
		[SerializeField] private Animator animator;

		void Start()
		{
			gameObject.SetActive(false);
		}

		public void Show()
		{
			// Activated first so that the animator receives the trigger.
			gameObject.SetActive(true);
			animator.SetTrigger("enter");
		}

		public void Hide()
		{
			animator.SetTrigger("exit");
		}
	}
}
