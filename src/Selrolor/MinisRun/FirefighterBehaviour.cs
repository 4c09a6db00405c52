/*
 * Switches a firefighter car's colliders and effects on and off. Show enables the car colliders,
 * light, speed effect and water animator object. ShowWater and HideWater fire the water animation
 * and toggle the water trigger collider. The three colliders are exposed through read-only
 * properties, and Start hides everything.
 */
using UnityEngine;

namespace Selrolor.MinisRun
{
    public class FirefighterBehaviour : MonoBehaviour
    {
		[SerializeField] private Collider2D carCollider;
		[SerializeField] private Collider2D carTriggerCollider;
		[SerializeField] private Collider2D carWithWaterTriggerCollider;
		[SerializeField] private GameObject speedEffectObject;
		[SerializeField] private GameObject lightEffectObject;
		[SerializeField] private Transform lightBoneTransform;
		[SerializeField] private Animator waterAnimator;

		public Collider2D TriggerCollider
		{
			get
			{
				return carTriggerCollider;
			}
		}

		public Collider2D WithWaterTriggerCollider
		{
			get
			{
				return carWithWaterTriggerCollider;
			}
		}

		public Collider2D RegularCollider
		{
			get
			{
				return carCollider;
			}
		}

		public void Show()
		{
			// Show leaves the water trigger collider off; only ShowWater enables it.
			carCollider.gameObject.SetActive(true);
			carTriggerCollider.gameObject.SetActive(true);
			lightEffectObject.SetActive(true);
			speedEffectObject.SetActive(true);
			waterAnimator.gameObject.SetActive(true);
		}

		public void Hide()
		{
			carCollider.gameObject.SetActive(false);
			carTriggerCollider.gameObject.SetActive(false);
			carWithWaterTriggerCollider.gameObject.SetActive(false);
			lightEffectObject.SetActive(false);
			speedEffectObject.SetActive(false);
			waterAnimator.gameObject.SetActive(false);
		}

		public void ShowWater()
		{
			// These trigger names must match parameters on the water animator.
			waterAnimator.SetTrigger("enter");
			carWithWaterTriggerCollider.gameObject.SetActive(true);
		}

		public void HideWater()
		{
			waterAnimator.SetTrigger("exit");
			carWithWaterTriggerCollider.gameObject.SetActive(false);
		}

		private void Start()
		{
			Hide();
		}

		private void Update()
		{
			// Copies the bone's position every frame, so the light effect follows the animated
			// bone.
			lightEffectObject.transform.position = lightBoneTransform.position;
		}
	}
}
