/*
 * Base class for on-screen hold buttons. Pointer down sets IsPressed and calls OnPress, Update
 * then calls OnHold on every frame while pressed, and pointer up or pointer exit clears the flag
 * and calls OnUnPress. Subclasses supply the three hooks. Pause events arrive through a listener
 * entity created in Awake.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Selrolor.MinisRun
{
    public class ActionButton : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IPointerExitHandler, IPauseListener
    {
        [SerializeField] protected CanvasGroup canvasGroup;

        private bool isShowed;

        public bool IsPressed { get; set; }
        public bool IsPaused { get; set; }
        
        private void Awake()
        {
            var go = Contexts.sharedInstance.game.CreateEntity();
            go.AddPauseListener(this);
        }

        private void Update()
        {
            if (IsPressed)
                OnHold();
        }

        public virtual void Show(float delay = 0f)
        {
            if (isShowed)
                return;

            isShowed = true;
            canvasGroup.alpha = 1f;
            // From() makes the tween run from scale 0 up to the current scale, so the button pops
            // in after the optional delay.
            transform.DOScale(0, 0.5f).SetEase(Ease.OutBack).From().SetDelay(delay);
        }

        public virtual void Hide()
        {
            // Resetting the flag lets a later Show animate again; Show returns early while the
            // flag is set.
            isShowed = false;
            canvasGroup.alpha = 0f;
        }

        protected virtual void OnPress()
        {
        }

        protected virtual void OnHold()
        {
        }

        protected virtual void OnUnPress()
        {
        }
        
        public void OnPointerDown(PointerEventData eventData)
        {
            IsPressed = true;
            OnPress();
        }

        /// <summary>
        /// Both exit and up clear the press, so a subclass can receive OnUnPress twice for one
        /// touch and should tolerate a repeat.
        /// </summary>
        public void OnPointerExit(PointerEventData eventData)
        {
            IsPressed = false;
            OnUnPress();
        }

        public void OnPointerUp(PointerEventData eventData)
        {
            IsPressed = false;
            OnUnPress();
        }

        public virtual void OnPause(bool paused, float timescale)
        {
            IsPaused = paused;

            // Clearing IsPressed stops the OnHold calls from Update, but OnUnPress is not called
            // here.
            if (paused)
                IsPressed = false;

            GetComponent<Button>().interactable = !paused;
        }
    }
}
