/*
 * Enables or disables the hulk collider and grow effect together; Start hides both, and the
 * collider is exposed read-only.
 */
using UnityEngine;

namespace Selrolor.MinisRun
{
    public class HulkBehaviour : MonoBehaviour
    {
		[SerializeField] private Collider2D hulkCollider;
		[SerializeField] private GameObject growEffect;

		public Collider2D HulkCollider
		{
			get
			{
				return hulkCollider;
			}
		}

		void Start()
		{
			Hide();
		}

		public void Show()
		{
			hulkCollider.enabled = true;
			growEffect.SetActive(true);
		}

		public void Hide()
		{
			hulkCollider.enabled = false;
			growEffect.SetActive(false);
		}
	}
}
