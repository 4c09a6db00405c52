/*
 * Plays click feedback chosen by type: OnClick schedules a scale pulse, a texture swap or both,
 * each after its own delay. The pulse scales ScaleTarget to 1.2 and back in two 0.15 s yoyo loops;
 * the swap shows SwapTexture on SwapTarget's Image as a new sprite, or else on its RawImage.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
public class MidenoButtonAnimationBehavior : MonoBehaviour
{
    public MidenoButtonAnimation type;

    public Texture2D SwapTexture;
    public Transform SwapTarget;
    public float Scale_Delay;

    public float SwapTexture_Delay;
    public Transform ScaleTarget;

    public void OnClick()
    {
        if (type == MidenoButtonAnimation.Scale)
        {
            // Invoke finds the method by name, so renaming ScaleAnimation or SwapImage breaks the
            // call without a compile error.
            Invoke("ScaleAnimation", Scale_Delay);
        }

        if (type == MidenoButtonAnimation.SwapImage)
        {
            Invoke("SwapImage", SwapTexture_Delay);
        }

        if (type == MidenoButtonAnimation.ScaleAndSwapImage)
        {
            Invoke("SwapImage", SwapTexture_Delay);
            Invoke("ScaleAnimation", Scale_Delay);
        }
    }

    void ScaleAnimation()
    {
        if (ScaleTarget != null)
        {
            ScaleTarget.DOScale(1.2f, 0.15f).SetLoops(2, LoopType.Yoyo).SetEase(Ease.InSine);
        }
    }

    void SwapImage()
    {
        if (SwapTarget == null)
            return;

        Image target = SwapTarget.GetComponent<Image>();
        if (target != null)
        {
            Sprite tempSprite = Sprite.Create(SwapTexture, new Rect(0, 0, SwapTexture.width, SwapTexture.height), Vector2.zero);
            target.sprite = tempSprite;
        }
        else
        {
            RawImage rawImage = SwapTarget.GetComponent<RawImage>();
            if (rawImage != null)
            {
                rawImage.texture = SwapTexture;
            }
        }
    }
}
