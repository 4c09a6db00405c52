/*
 * Groups back, middle and front parallax layers under one root, and uses a sprite mask to swap to
 * a new skin. Init creates the root and the mask; it must come before SetLayers, which parents the
 * layers to that root. SetLayers builds the layers and collects their sprite renderers, and
 * UpdateParallax scrolls each layer and moves the mask. SetPositionOffset shows the renderers only
 * outside the mask and starts it moving. When the mask reports it is done, masking is switched off
 * and the caller's callback runs.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Selrolor.MinisRun
{
    [Serializable]
    public class ParallaxLayersCollection
    {
        [SerializeField] private ParallaxLayer FrontLayer, MiddleLayer, BackLayer;

        [SerializeField]
        private ParallaxMask Mask;

        private Transform Root;

        /// <summary>
        /// Only Clear empties this list. Entries can refer to destroyed renderers, and Unity's null
        /// check on those is why each loop tests for null.
        /// </summary>
        private List<SpriteRenderer> renderers = new List<SpriteRenderer>();

        private float positionOffsetX;
        private Action skinFullChangedCallback;

        public void Init(Transform parent, Action _skinFullChangedCallback)
        {
            skinFullChangedCallback = _skinFullChangedCallback;
            CreateRoot(parent);
            Mask.CreateMask(Root, OnSkinFullyChanged);
        }

        public void SetLayers(Transform backLayerPrefab, Transform middleLayerPrefab, Transform frontLayerPrefab)
        {
            BackLayer.CreateLayerObjects(backLayerPrefab, Root);
            MiddleLayer.CreateLayerObjects(middleLayerPrefab, Root);
            FrontLayer.CreateLayerObjects(frontLayerPrefab, Root);

            renderers.AddRange(BackLayer.GetRenderers());
            renderers.AddRange(MiddleLayer.GetRenderers());
            renderers.AddRange(FrontLayer.GetRenderers());

            BackLayer.SetInitialParallax();
            MiddleLayer.SetInitialParallax();
            FrontLayer.SetInitialParallax();
        }

        public void SetSortingOrderOffset(int sortingOrderOffset)
        {
            for (int i = 0; i < renderers.Count; i++)
            {
                if (renderers[i] != null)
                {
                    // Adds to the current order instead of setting it, so two calls with 5 raise
                    // the order by 10.
                    renderers[i].sortingOrder += sortingOrderOffset;
                }
            }
        }

        public void SetPositionOffset(float _positionOffsetX)
        {
            positionOffsetX = _positionOffsetX;

            // With VisibleOutsideMask, these sprites are hidden wherever the mask covers them
            // until OnSkinFullyChanged resets the interaction.
            ChangeMaskingStateForRenderers(SpriteMaskInteraction.VisibleOutsideMask);
            Mask.EnableMask(positionOffsetX);
            Mask.UpdateMaskPosition();
        }

        public void UpdateParallax()
        {
            BackLayer.UpdateParallax();
            MiddleLayer.UpdateParallax();
            FrontLayer.UpdateParallax();
            Mask.UpdateMaskPosition();
        }

        /// <summary>
        /// Root and the mask are kept, so SetLayers can follow without another Init.
        /// </summary>
        public void Clear()
        {
            BackLayer.Clear();
            MiddleLayer.Clear();
            FrontLayer.Clear();
            renderers.Clear();
        }

        public bool IsCleared()
        {
            return BackLayer.IsCleared() && MiddleLayer.IsCleared() && FrontLayer.IsCleared();
        }

        private void CreateRoot(Transform parent)
        {
            if (Root == null)
            {
                Root = new GameObject("CollectionRoot").transform;
                Root.SetParent(parent);
                Root.localPosition = new Vector3(0, 0, 0);
                Root.localScale = Vector3.one;
                Root.localRotation = Quaternion.identity;
            }
        }

        private void ChangeMaskingStateForRenderers(SpriteMaskInteraction maskInteraction)
        {
            for (int i = 0; i < renderers.Count; i++)
            {
                if (renderers[i] != null)
                {
                    renderers[i].maskInteraction = maskInteraction;
                }
            }
        }

        private void OnSkinFullyChanged()
        {
            ChangeMaskingStateForRenderers(SpriteMaskInteraction.None);
            skinFullChangedCallback?.Invoke();
        }
    }
}
