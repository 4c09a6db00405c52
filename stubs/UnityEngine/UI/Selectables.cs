// Plain stand-in of the Unity engine (written from the callers in src/): UnityEngine.UI controls, Selectable, Button, Toggle, Slider and ScrollRect; a tap reaches them through the pointer handlers.
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    [Serializable]
    public struct ColorBlock
    {
        public Color normalColor { get; set; }
        public Color highlightedColor { get; set; }
        public Color pressedColor { get; set; }
        public Color disabledColor { get; set; }
    }

    [Serializable]
    public class AnimationTriggers
    {
        [SerializeField]
        string m_NormalTrigger = "Normal";

        public string normalTrigger => m_NormalTrigger;
    }

    public class Selectable : UIBehaviour, IPointerDownHandler, IPointerUpHandler
    {
        [SerializeField]
        bool m_Interactable = true;
        /// <summary>
        /// Every color starts at zero here, which is transparent black, unlike Unity, whose
        /// Selectable starts from ColorBlock.defaultColorBlock.
        /// </summary>
        [SerializeField]
        ColorBlock m_Colors;
        [SerializeField]
        AnimationTriggers m_AnimationTriggers = new AnimationTriggers();

        public bool interactable
        {
            get => m_Interactable;
            set => m_Interactable = value;
        }

        public ColorBlock colors
        {
            get => m_Colors;
            set => m_Colors = value;
        }

        public Animator animator => GetComponent<Animator>();

        public AnimationTriggers animationTriggers => m_AnimationTriggers;

        /// <summary>
        /// Empty in this stub; in Unity, pointer down selects the control and moves it to the
        /// pressed state.
        /// </summary>
        public virtual void OnPointerDown(PointerEventData eventData)
        {
        }

        public virtual void OnPointerUp(PointerEventData eventData)
        {
        }

        // Interactable, active and enabled, and no CanvasGroup above it turns interaction off.
        public bool IsInteractable()
        {
            if (!m_Interactable || !m_Live)
                return false;
            for (Transform t = transform; t != null; t = t.parent)
                foreach (CanvasGroup group in t.gameObject.GetComponents<CanvasGroup>())
                    if (!group.interactable)
                        return false;
            return true;
        }
    }

    public class Button : Selectable, IPointerClickHandler
    {
        [Serializable]
        public class ButtonClickedEvent : UnityEvent
        {
        }

        [SerializeField]
        ButtonClickedEvent m_OnClick = new ButtonClickedEvent();

        public ButtonClickedEvent onClick
        {
            get => m_OnClick;
            set => m_OnClick = value;
        }

        /// <summary>
        /// The pointer button is ignored here; Unity's Button reacts to the left button only.
        /// </summary>
        public virtual void OnPointerClick(PointerEventData eventData)
        {
            if (IsInteractable())
                m_OnClick.Invoke();
        }
    }

    // A click flips isOn; a change of isOn raises onValueChanged.
    public class Toggle : Selectable, IPointerClickHandler
    {
        [Serializable]
        public class ToggleEvent : UnityEvent<bool>
        {
        }

        [SerializeField]
        bool m_IsOn;
        [SerializeField]
        ToggleEvent m_OnValueChanged = new ToggleEvent();

        public ToggleEvent onValueChanged => m_OnValueChanged;

        public bool isOn
        {
            get => m_IsOn;
            set
            {
                if (m_IsOn == value)
                    return;
                m_IsOn = value;
                m_OnValueChanged.Invoke(value);
            }
        }

        public virtual void OnPointerClick(PointerEventData eventData)
        {
            if (IsInteractable())
                isOn = !isOn;
        }
    }

    // The value stays between 0 and maxValue.
    public class Slider : Selectable
    {
        [SerializeField]
        float m_MaxValue = 1f;
        [SerializeField]
        float m_Value;

        public float maxValue
        {
            get => m_MaxValue;
            set
            {
                m_MaxValue = value;
                this.value = m_Value;
            }
        }

        /// <summary>
        /// The lower bound is fixed at 0, and setting the value raises no event, unlike Unity's
        /// Slider, which has minValue and onValueChanged.
        /// </summary>
        public float value
        {
            get => m_Value;
            set => m_Value = Mathf.Clamp(value, 0f, m_MaxValue);
        }
    }

    // Inertia only: the content moves by the velocity, which slows by decelerationRate a second.
    public class ScrollRect : UIBehaviour
    {
        public RectTransform content;
        public float decelerationRate = 0.135f;

        public Vector2 velocity { get; set; }

        void LateUpdate()
        {
            if (content == null || velocity == Vector2.zero)
                return;
            content.localPosition += (Vector3)(velocity * Time.unscaledDeltaTime);
            velocity *= (float)System.Math.Pow(decelerationRate, Time.unscaledDeltaTime);
            if (((Vector3)velocity).magnitude < 1f)
                velocity = Vector2.zero;
        }
    }
}
