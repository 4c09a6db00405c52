/*
 * Gives read-only access to the player's main collider and main trigger collider, both assigned in
 * the Inspector.
 */
using UnityEngine;

namespace Selrolor.MinisRun
{
	public class PlayerCollidersHolder : MonoBehaviour
	{
		[SerializeField] private Collider2D mainCollider;
		[SerializeField] private Collider2D mainTriggerCollider;

	    public Collider2D MainCollider
	    {
	        get
	        {
	            return mainCollider;
	        }
	    }
        
		public Collider2D MainTriggerCollider
		{
			get
			{
				return mainTriggerCollider;
			}
		}
    }
}
