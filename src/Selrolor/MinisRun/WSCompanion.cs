/*
 * Loads a companion prefab for an id asynchronously, puts an instance under the given parent and
 * then places it at an offset that turns with the character. CreateCompanion has to run first:
 * until its load callback has run, companion is null and SetPosition returns without moving
 * anything.
 */
using System;
using UnityEngine;

namespace Selrolor.MinisRun
{
    /// <summary>
    /// The selected companion on the saga map, following the character at an offset.
    /// </summary>
    [Serializable]
    public class WSCompanion
    {
        [SerializeField] private Vector3 characterOffset = new Vector3(-1f, 0f, 0f);

        private RectTransform companion;
        private int companionId = -1;

        public void CreateCompanion(Transform parent, int compId)
        {
            if (companion != null && companionId == compId)
            {
                return;
            }

            companionId = compId;
            UIExtensions.GetCompanionUIAssetAsync(Contexts.sharedInstance.uI, compId, (RectTransform compPrefab) =>
            {
                // The old companion is destroyed only once the new prefab has arrived, so it stays
                // visible while the load is pending.
                if (companion != null)
                {
                    UnityEngine.Object.Destroy(companion.gameObject);
                }
                companion = UnityEngine.Object.Instantiate(compPrefab, parent);
                companion.localScale = Vector3.one;

                IAnimatorController animatorController = companion.GetComponent<IAnimatorController>();
                if (animatorController != null)
                {
                    animatorController.Init(compId, ScreenType.PvEScreen);
                }
            });
        }

        public void SetPosition(Vector3 characterPosition, Quaternion characterRotation)
        {
            if (companion == null)
            {
                return;
            }
            // The offset is rotated with the character: an offset of (-1, 0, 0) under a 180° turn
            // about y becomes (1, 0, 0), keeping the companion on the same side of the character.
            companion.position = characterPosition + characterRotation * characterOffset;
            companion.rotation = characterRotation;
        }
    }
}
