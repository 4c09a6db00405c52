/*
 * Owns one sprite mask that moves left from the collection root to a target x. Once it is far
 * enough left, it switches itself off and reports this through a callback. CreateMask must run
 * first. EnableMask resets the mask to the root and sets the target, and UpdateMaskPosition moves
 * it each frame.
 */
using System;
using UnityEngine;

namespace Selrolor.MinisRun
{
    [Serializable]
    public class ParallaxMask
    {
        [SerializeField] private SpriteMask MaskPrefab;

        [SerializeField] private Vector3 localMaskSize = new Vector3(150, 150, 1);
        [SerializeField] private float maskOffset = 12.656758f;
        [SerializeField] private float maskDeactivationThreshold = 25f;

        private SpriteMask MaskObj;

        private Vector3 maskTargetPosition;
        private Action skinFullChangedCallback;

        public void CreateMask(Transform parent, Action _skinFullChangedCallback)
        {
            skinFullChangedCallback = _skinFullChangedCallback;

            if (MaskObj == null)
            {
                MaskObj = UnityEngine.Object.Instantiate(MaskPrefab);
                MaskObj.transform.SetParent(parent);
                MaskObj.transform.localPosition = new Vector3(0, 0, 0);
                MaskObj.transform.localScale = localMaskSize;
                MaskObj.transform.localRotation = Quaternion.identity;

                MaskObj.enabled = false;
            }
        }

        public void UpdateMaskPosition()
        {
            if (MaskObj.enabled)
            {
                // Mathf.Min only ever moves the mask left: it jumps straight to a target on its
                // left and never moves right. The world y and z are forced to 0.
                var xPosition = Mathf.Min(MaskObj.transform.position.x, maskTargetPosition.x);
                MaskObj.transform.position = new Vector3(xPosition, 0, 0);
                if (MaskObj.transform.localPosition.x < -maskDeactivationThreshold)
                {
                    MaskObj.enabled = false;
                    skinFullChangedCallback?.Invoke();
                }
            }
        }

        public void EnableMask(float positionOffsetX)
        {
            // maskOffset is scaled by the x scale of the mask's grandparent, so the mask needs two
            // ancestors above it.
            maskTargetPosition = new Vector3(positionOffsetX - maskOffset * MaskObj.transform.parent.parent.localScale.x, 0, 0);
            MaskObj.enabled = true;
            MaskObj.transform.localPosition = Vector3.zero;
        }
    }
}
