/*
 * Animates a collected chest into the HUD. A flying chest is spawned at the collect point,
 * converted from world space to UI space, and flies via a fixed middle point to this transform. On
 * arrival, a dust puff plays, the HUD chest sprite is set for the rarity and the HUD shakes. After
 * a further delay the icon fades out and a flag entity is created to signal that the animation has
 * finished.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Selrolor.MinisRun
{
    public class ChestOnCollectBehaviour : MonoBehaviour, IChestListener
    {
        // SCENE REFERENCES
        [Header("Scene references")]
        [SerializeField] private Camera _mainCamera;
        [SerializeField] private Camera _uiCamera;

        // PREFAB REFERENCES
        [Header("Prefab references")]
        [SerializeField] private GameObject chestParent;
        [SerializeField] private Image chestImage;
        [SerializeField] private Image dustImage;
        [SerializeField] private CanvasGroup canvasGroup;

        // RESOURCES REFERENCES
        [Header("Resources references")]
        [SerializeField] private List<Sprite> dustSprites;
        
        // SCALE TWEEN
        private Tweener shakeTween;

        private void Start()
        {
            var go = Contexts.sharedInstance.game.CreateEntity();
            go.AddChestCollectedListener(this);

            // The HUD chest and the dust stay hidden until the first arrival.
            chestParent.SetActive(false);
            dustImage.gameObject.SetActive(false);
        }
        
        public void OnChestCollected(Vector3 position, Rarity rarity)
        {
            FadeInChestIcon();
            ShowFlyingAnimation(position, rarity);
        }

        private void FadeInChestIcon()
        {
            canvasGroup.DOFade(1, 0.5f);
        }
        
        private void FadeOutChestIcon()
        {
            // The flag entity is created when the 1-second fade starts, 2 seconds after arrival,
            // not when the fade ends.
            DOVirtual.DelayedCall(2, () => {
                canvasGroup.DOFade(0, 1);
                ChestAnimationDone();
            });
        }

        private void ShowFlyingAnimation(Vector3 position, Rarity rarity)
        {
            Vector3 anchorPosition = transform.position;
            // The middle waypoint is a fixed point in the UI camera's viewport (35% across, 60%
            // up), flattened onto this transform's z.
            Vector3 middlePosition = _uiCamera.ViewportToWorldPoint(new Vector3(0.35f, 0.6f, 0));
            middlePosition.z = anchorPosition.z;
            
            // The collect point is mapped through viewport coordinates from the main camera to the
            // UI camera, so the chest appears over the object on screen. Its z is then forced onto
            // the HUD plane.
            Vector3 startPosViewport = _mainCamera.WorldToViewportPoint(position);
            Vector3 startPos = _uiCamera.ViewportToWorldPoint(startPosViewport);
            startPos.z = anchorPosition.z;
            
            FlyingChestReward flyingChest = CreateFlyingChest(startPos);

            // If the prefab cannot be loaded, no chest flies and OnAnimationEnd never runs, so the
            // HUD is not updated and no completion flag is created.
            if (flyingChest != null)
            {
                flyingChest.Fly(startPos, anchorPosition, middlePosition, rarity, () => OnAnimationEnd(rarity));
            }
        }

        private FlyingChestReward CreateFlyingChest(Vector3 startPos)
        {
            FlyingChestReward flyingChest = null;
            
            FlyingChestReward prefab = GetPrefab();

            if (prefab != null)
            {
                flyingChest = Instantiate(prefab, startPos, Quaternion.identity, transform);
            }
            
            return flyingChest;
        }

        private void ReplaceChestInHUD(Rarity rarity)
        {
            chestParent.SetActive(true);
            chestImage.sprite = ChestHelper.GetIngameChestImage(rarity);
        }

        private void DoShake()
        {
            // Completing the previous punch first returns the scale to rest, so overlapping
            // punches do not leave the HUD at a changed scale.
            if(shakeTween != null)
                shakeTween.Complete();
            
            shakeTween = transform.DOPunchScale(Vector3.one * 0.2f, 0.5f, 2);
        }

        private void OnAnimationEnd(Rarity rarity)
        {
            // The dust grows from scale 0 and fades in from transparent over 0.2 s. Only then is
            // the chest swapped, which the dust covers.
            dustImage.gameObject.SetActive(true);

            dustImage.transform.localScale = Vector3.zero;
            dustImage.sprite = dustSprites[0];
            dustImage.color = new Color(1, 1, 1, 0);

            dustImage.transform.DOScale(1, 0.2f);
            dustImage.DOFade(1, 0.2f).OnComplete(() =>
            {
                ReplaceChestInHUD(rarity);
                DoShake();
                FadeOutChestIcon();
                dustImage.DOFade(0, 0.2f).OnUpdate(() =>
                {
                    // While alpha falls from 1 to 0, progress rises from 0 to 1 and picks a frame
                    // by truncation. For example, with 4 sprites and progress 0.5, Lerp gives 1.5
                    // and frame 1 is shown; the last frame appears only at progress 1. dustSprites
                    // must not be empty.
                    float progress = 1 - dustImage.color.a;
                    dustImage.sprite = dustSprites[(int)Mathf.Lerp(0, dustSprites.Count - 1, progress)];
                });
            });
        }
        
        private FlyingChestReward GetPrefab()
        {
            // The prefab is loaded from Resources by name on each collect.
            return Resources.Load<FlyingChestReward>("FlyingChest");
        }
        
        private void ChestAnimationDone()
        {
            var go = Contexts.sharedInstance.game.CreateEntity();
            // A new entity carrying only this flag signals that the chest animation has finished.
            go.isEndlessChestAnimationDone = true;
        }
    }
}
