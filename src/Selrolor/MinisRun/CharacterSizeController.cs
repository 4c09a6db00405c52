/*
 * Rescales a RectTransform's anchors whenever the Image's sprite changes, by the ratio between the
 * new sprite and the one present at Awake. The bottom edge stays at 0 and the width grows or
 * shrinks evenly on both sides. OtherRT is adjusted if assigned; otherwise this object's own
 * RectTransform is.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Selrolor.MinisRun
{
    public class CharacterSizeController : MonoBehaviour
    {
        [SerializeField] private RectTransform OtherRT;
        private Image image;
        private RectTransform RT;
        Rect originSpriteSize;
        Sprite lastSprite;

        void Awake()
        {
            image = GetComponent<Image>();
            if (OtherRT == null)
            {
                RT = GetComponent<RectTransform>();
            }
            originSpriteSize = image.sprite.rect;
            lastSprite = image.sprite;
        }

        void LateUpdate()
        {
            if (lastSprite != image.sprite)
            {
                lastSprite = image.sprite;
                float aspectHeight = lastSprite.rect.height / originSpriteSize.height;
                // The width ratio minus one is split between the two sides: a sprite 1.2 times as
                // wide gives 0.2, so the anchors span -0.1 to 1.1.
                float aspectWidth = lastSprite.rect.width / originSpriteSize.width - 1;
                if (OtherRT != null)
                {
                    OtherRT.anchorMin = new Vector2(-aspectWidth * 0.5f, 0);
                    OtherRT.anchorMax = new Vector2(1 + aspectWidth * 0.5f, aspectHeight);
                }
                else
                {
                    RT.anchorMin = new Vector2(-aspectWidth * 0.5f, 0);
                    RT.anchorMax = new Vector2(1 + aspectWidth * 0.5f, aspectHeight);
                }
            }
        }
    }
}
