/*
 * Gives a UI button press feedback by tweening a target transform's scale, and plays a click sound
 * through the shared state context. Pointer down shrinks the target to minimumScale, and pointer
 * up tweens it back to defaultScale with an overshooting ease. IsPressed stays true while the
 * pointer is held, so leaving the button restores the scale and re-entering shrinks it again.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Selrolor
{
	[RequireComponent(typeof(Button))]
	public class ButtonFeedback : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IPointerExitHandler, IPointerEnterHandler, IPointerClickHandler
	{
		[SerializeField] private Button button;
		[SerializeField] private ClickType sound;
		[SerializeField] private Transform target;

		private Tweener tweener;

		[SerializeField] private float defaultScale = 1f;
		[SerializeField] private float minimumScale = 0.8f;
		[SerializeField] private float animationTime = 0.2f;

		public bool IsScaleDown { get; private set; }
		public bool IsPressed { get; private set; }
		public float MinimumScale { get { return minimumScale; } }

		public void OnPointerDown(PointerEventData eventData)
		{
			IsPressed = true;

			Press();
		}

		public void OnPointerUp(PointerEventData eventData)
		{
			IsPressed = false;
			IsScaleDown = false;

			UnPress();
		}

		public void OnPointerExit(PointerEventData eventData)
		{
			if( IsPressed == false)
			{
				return;
			}

			UnPress();
		}

		public void OnPointerEnter(PointerEventData eventData)
		{
			if( IsPressed == false)
			{
				return;
			}

			Press();
		}

		/// <summary>
		/// No sound entity is created for ClickType.None, or when the button is disabled or not
		/// interactable.
		/// </summary>
		public void OnPointerClick(PointerEventData eventData)
		{
			if(sound != ClickType.None)
			{
				if(button != null && (button.enabled == false || button.interactable == false))
				{
					return;
				}
				Contexts.sharedInstance.state.CreateEntity()
					.AddPlaySoundEffect(sound == ClickType.Big ? "button_tap_big" : "button_tap_small");
			}
		}

		void Awake()
		{
			if(target == null)
			{
				target = this.transform;
			}

			if(button == null)
			{
				button = this.GetComponent<Button>();
			}			
		}

		/// <summary>
		/// IsScaleDown turns true only when the shrink tween completes, so a repeated Press after
		/// that is ignored.
		/// </summary>
		private void Press()
		{
			if(IsScaleDown)
				return;

			if (button != null && ! button.interactable)
			{
				return;
			}
				
			// Killing without completing leaves the target at its current scale, so the next tween
			// starts from there rather than jumping.
			if(tweener != null)
				tweener.Kill(false);

			// The second SetUpdate argument makes the tween run on unscaled time, so it still
			// plays while Time.timeScale is zero.
			tweener = target
				.DOScale(minimumScale, animationTime)
				.SetUpdate(UpdateType.Normal , true)
				.OnComplete(() => { IsScaleDown = true; });
		}

		private void UnPress()
		{
			if (button != null && ! button.interactable)
			{
				return;
			}
				
			if(tweener != null)
				tweener.Kill(false);

			tweener = target
				.DOScale(defaultScale, animationTime)
				.SetEase(Ease.OutBack)
				.SetUpdate(UpdateType.Normal , true)
				.OnComplete(() => { IsScaleDown = false; });
		}

		private enum ClickType { Big, Small, None}
	}
}
