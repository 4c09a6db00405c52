/*
 * One scrolling background layer made of two prefab copies placed LayerSize apart under a shared
 * root, so the second copy follows the first as it scrolls. layerPosition is the scroll progress
 * as a fraction of LayerSize, kept in 0..1: each update adds an amount based on LayerSpeed, and it
 * wraps past 1. The root sits at −layerPosition·LayerSize + positionOffsetX. A positive offset is
 * used up by the scroll before layerPosition advances again. CreateLayerObjects must run before
 * SetInitialParallax, which reads Root.
 */
using System;
using UnityEngine;

namespace Selrolor.MinisRun
{
    [Serializable]
    public class ParallaxLayer
    {
        private Transform Root;
        private Transform FirstLayerObj, SecondLayerObj;

        /// <summary>
        /// LayerSize is the spacing between the two copies and the unit that turns layerPosition
        /// into a local x offset.
        /// </summary>
        [SerializeField] private float LayerSpeed = 1, LayerSize = 40;

        private float layerPosition, positionOffsetX;

        public void CreateLayerObjects(Transform layerPrefab, Transform parent)
        {
            if (layerPrefab != null)
            {
                CreateRoot(parent);

                FirstLayerObj = CreateLayer(FirstLayerObj, layerPrefab, Vector3.zero);
                SecondLayerObj = CreateLayer(SecondLayerObj, layerPrefab, new Vector3(LayerSize, 0, 0));
            }
        }

        public void SetInitialParallax()
        {
            // The view's half-width is orthographicSize·aspect. Example: LayerSize 40, size 5 and
            // 1920x1080 give 40 − 8.89 = 31.11, so the root sits at x −31.11 and layerPosition
            // starts at 0.78.
            var screenAspect = (float) Screen.width / Screen.height;
            var cameraOffset = Camera.main.orthographicSize;
            var layerLocalOffset = LayerSize - cameraOffset * screenAspect;
            Root.transform.localPosition = new Vector3(-layerLocalOffset, 0, 0);
            layerPosition = Mathf.Abs(Root.transform.localPosition.x / LayerSize);
            positionOffsetX = 0;
        }

        public void UpdateParallax()
        {
            UpdateRootPosition();
        }

        public void SetPositionOffset(float _positionOffsetX)
        {
            positionOffsetX = _positionOffsetX;
            UpdateRootPosition();
        }

        public void Clear()
        {
            if (FirstLayerObj != null)
            {
                UnityEngine.Object.Destroy(FirstLayerObj.gameObject);
            }

            if (SecondLayerObj != null)
            {
                UnityEngine.Object.Destroy(SecondLayerObj.gameObject);
            }

            if (Root != null)
            {
                UnityEngine.Object.Destroy(Root.gameObject);
            }
        }

        public bool IsCleared()
        {
            return Root == null;
        }

        public SpriteRenderer[] GetRenderers()
        {
            if (Root != null)
            {
                return Root.GetComponentsInChildren<SpriteRenderer>();
            }

            return new SpriteRenderer[0];
        }

        private void CreateRoot(Transform parent)
        {
            if (Root == null)
            {
                Root = new GameObject("LayerRoot").transform;
                Root.SetParent(parent);
                // Uses the current layerPosition, so a recreated root keeps the existing scroll.
                Root.localPosition = new Vector3(-layerPosition * LayerSize, 0, 0);
                Root.localScale = Vector3.one;
                Root.localRotation = Quaternion.identity;
            }
        }

        private Transform CreateLayer(Transform layerObj, Transform layerPrefab, Vector3 startPos)
        {
            if (layerObj != null)
            {
                // The previous copy is destroyed first, so repeated CreateLayerObjects calls do
                // not stack copies.
                UnityEngine.Object.Destroy(layerObj.gameObject);
            }

            var layer = UnityEngine.Object.Instantiate(layerPrefab, startPos, Quaternion.identity, Root);
            // Instantiate with a parent treats startPos as a world position, so the local
            // transform is set again relative to Root.
            layer.localPosition = startPos;
            layer.localScale = Vector3.one;
            layer.localRotation = Quaternion.identity;
            return layer;
        }

        private void UpdateRootPosition()
        {
            // Advance per frame as a fraction of LayerSize. At LayerSpeed 1 and 60 fps it adds
            // about 0.0000556, so one full wrap takes 300 / LayerSpeed seconds.
            var difference = LayerSpeed / 300 * Time.deltaTime;

            difference = UpdatePositionOffset(difference);
            UpdateLayerPosition(difference);

            if (Root != null)
            {
                Root.localPosition = new Vector3(-layerPosition * LayerSize + positionOffsetX, 0, 0);
            }
        }

        private float UpdatePositionOffset(float difference)
        {
            // The advance first reduces the offset. Example: offset 1, LayerSize 40, difference
            // 0.05 cuts it by 2 to −1. The surplus 1/40 = 0.025 passes on to layerPosition and the
            // offset clamps to 0. While the offset stays positive, nothing passes on.
            if (positionOffsetX > 0)
            {
                positionOffsetX -= difference * LayerSize;
                difference = positionOffsetX < 0 ? -positionOffsetX / LayerSize : 0;
                positionOffsetX = Mathf.Max(0, positionOffsetX);
            }

            return difference;
        }

        private void UpdateLayerPosition(float difference)
        {
            layerPosition += difference;

            if (layerPosition > 1)
            {
                // Subtracting 1 keeps the overshoot, so the scroll has no jump across the wrap.
                layerPosition--;
            }
        }
    }
}
