/*
 * Adds a blinking-material highlight and a sine-driven scale pulse to a UI image, both timed in
 * unscaled time. Init gives the image a copy of the supplied material, records the starting scale
 * and enables the component. LateUpdate then computes a phase each frame, passes it to the
 * material, and lerps the scale between minScale and maxScale times a base scale. That base
 * follows a ButtonFeedback press, or else the scale an Animator last wrote, so the pulse is
 * layered on top of them. Disable restores the starting scale and the original material.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Selrolor.MinisRun
{
    public class HighlightWithPulsating : MonoBehaviour
    {
        [SerializeField] private Image Image;
        [SerializeField] private RectTransform RT;
        [SerializeField] private Animator Animator;
        /// <summary>
        /// Color.clear means "unset": in that case Init reads the blink color from the material
        /// instead of writing one.
        /// </summary>
        [SerializeField] private Color Color = Color.clear;

        private ButtonFeedback buttonFeedback;

        private float startTime;
        private float period;
        private float animSpeed;
        private float minScale;
        private float maxScale;
        private Vector3 scaleOrigin;
        private Vector3 initialScale;
        private Vector3 animatorScaleOrigin;
        /// <summary>
        /// Scale the pulse wrote last frame. If the scale differs at the start of LateUpdate,
        /// something else changed it, and that value becomes the Animator base.
        /// </summary>
        private Vector3 lastPulsedScale;
        private Material originalMaterial;
        private bool shouldHighlight;
        private bool shouldPulsate;
        private bool isInitialized;

        public void Init(
            float minScale, 
            float maxScale, 
            float animSpeed, 
            Material material, 
            float period = 1f, 
            bool shouldHighlight = true,
            bool shouldPulsate = true)
        {
            if (Image == null)
            {
                Image = GetComponent<Image>();
            }
            if (RT == null)
            {
                RT = GetComponent<RectTransform>();
            }
            if (Animator == null)
            {
                Animator = GetComponent<Animator>();
            }
            buttonFeedback = GetComponent<ButtonFeedback>();

            this.minScale = minScale;
            this.maxScale = maxScale;
            this.animSpeed = animSpeed;
            this.period = period;
            this.shouldHighlight = shouldHighlight;
            this.shouldPulsate = shouldPulsate;
            initialScale = RT.localScale;
            startTime = Time.unscaledTime;

            if (shouldHighlight && null != Image && null != material)
            {
                originalMaterial = Image.material;
                // A new Material is made so that setting _Period and _BlinkingColor leaves the
                // shared asset untouched. originalMaterial is kept so Disable can put it back.
                Image.material = new Material(material);
                Image.material.SetFloat("_Period", period);

                if (Color.clear == Color)
                {
                    Color = Image.material.GetColor("_BlinkingColor");
                }
                else
                {
                    Image.material.SetColor("_BlinkingColor", Color);
                }

                // The component is enabled only when at least one effect can run. If neither
                // branch passes, enabled and isInitialized keep their previous values.
                enabled = true;
                isInitialized = true;
            }

            if (shouldPulsate && null != RT)
            {
                scaleOrigin = RT.localScale;
                enabled = true;
                isInitialized = true;
            }
        }

        public void Disable()
        {
            // Already disabled: return early, so a repeated call does not restore the scale and
            // material a second time.
            if (!enabled)
            {
                return;
            }

            if (isInitialized)
            {
                RT.localScale = initialScale;
            }
            isInitialized = false;
            enabled = false;

            if (shouldHighlight && null != Image)
            {
                Image.material = originalMaterial;
            }
        }

        private void LateUpdate()
        {
            if (!isInitialized)
            {
                return;
            }

            if (buttonFeedback != null && buttonFeedback.IsScaleDown)
            {
                // While buttonFeedback reports IsScaleDown, a smaller current scale is taken as
                // the base; otherwise the base is set to its MinimumScale.
                if (RT.localScale.x < scaleOrigin.x)
                {
                    scaleOrigin = RT.localScale;
                }
                else
                {
                    scaleOrigin = new Vector2(buttonFeedback.MinimumScale, buttonFeedback.MinimumScale);
                }
            }
            else
            {
                scaleOrigin = initialScale;
            }

            // For animation, we would ignore our custom animations
            if (Animator != null)
            {
                // With an Animator present, the last scale the animator wrote is always the base, and
                // this overrides the branch above.
                if (RT.localScale != lastPulsedScale)
                {
                    animatorScaleOrigin = RT.localScale;
                }
                scaleOrigin = animatorScaleOrigin;
            }

            // Phase in 0..1. For example, with animSpeed 2 and period 1, 1.25 s after Init gives
            // 2.5 % 1 / 1 = 0.5.
            var highlightTime = (Time.unscaledTime - startTime) * animSpeed;
            var time = highlightTime % period / period;

            if (shouldHighlight && null != Image)
            {
                Image.material.SetFloat("UnscaledTime", time);
            }

            if (shouldPulsate && null != RT)
            {
                // sin(phase·π) rises from 0 to 1 and back to 0 within each period. The scale
                // therefore goes from minScale·base up to maxScale·base at phase 0.5, and back
                // down.
                var t = Mathf.Sin(time * Mathf.PI);
                RT.localScale = Vector3.Lerp(scaleOrigin * minScale, scaleOrigin * maxScale, t);
                lastPulsedScale = RT.localScale;
            }
        }
    }
}
