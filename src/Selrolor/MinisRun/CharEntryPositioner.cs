/*
 * Sizes and places a character container at a fixed vertical offset, scaled by a multiplier. The
 * Image overload only stores the image, and LateUpdate then matches the container to the current
 * sprite's rect and pivot every frame. The spine overload sets size and a bottom-centre pivot once
 * from the controller's native size. It leaves charRenderer null, so LateUpdate does nothing for
 * it.
 */
using Selrolor.SpineHelper;
using UnityEngine;
using UnityEngine.UI;

namespace Selrolor.MinisRun
{
    public class CharEntryPositioner : MonoBehaviour
    {
        private const float Y_ANCHOR_OFFSET = -265;
        
        [SerializeField] private RectTransform charContainer;
        
        private Image charRenderer;
        private float characterSizeMultiplier;

        public void Init(Image charImage, float sizeMultiplier)
        {
            charRenderer = charImage;
            characterSizeMultiplier = sizeMultiplier;
        }

        public void Init(UISpineSizeController sizeController, float sizeMultiplier)
        {
            characterSizeMultiplier = sizeMultiplier;
            
            charContainer.anchoredPosition = new Vector2(charContainer.anchoredPosition.x, Y_ANCHOR_OFFSET);
            charContainer.sizeDelta = new Vector2(0f, sizeController.nativeSize) * characterSizeMultiplier;
            charContainer.pivot = new Vector2(0.5f, 0f);
        }

        private void LateUpdate()
        {
            if (null != charRenderer)
            {
                // Converts the sprite pivot from pixels to a 0..1 fraction of its width; a pivot x
                // of 64 on a 256-wide rect gives 0.25.
                float containerPivotX = charRenderer.sprite.pivot.x / charRenderer.sprite.rect.size.x;

                charContainer.anchoredPosition = new Vector2(charContainer.anchoredPosition.x, Y_ANCHOR_OFFSET);
                charContainer.sizeDelta = charRenderer.sprite.rect.size * characterSizeMultiplier;
                charContainer.pivot = new Vector2(containerPivotX, 0);
            }
        }
    }
}
