using System;
using System.Collections.Generic;
using UnityEngine;

namespace Selrolor.MinisRun
{
    /// <summary>
    /// The raccoon that unlocks a new level on the saga map: it runs from the character's level to
    /// the next one, unlocks it on arrival and goes away.
    /// </summary>
    [Serializable]
    public class WSRaccoon
    {
        /// <summary>
        /// Seconds of the run from one level to the next.
        /// </summary>
        [SerializeField] private float runDuration = 1f;
        [SerializeField] private Vector3 entryOffset;

        private RectTransform raccoon;
        private Vector3 startPosition;
        private float timer;
        private bool unlocked;

        public void CreateRaccoon(Transform parent)
        {
            if (raccoon != null)
            {
                return;
            }

            UIExtensions.GetRacoonUIAssetAsync(Contexts.sharedInstance.uI, (RectTransform raccoonPrefab) =>
            {
                raccoon = UnityEngine.Object.Instantiate(raccoonPrefab, parent);
                raccoon.localScale = Vector3.one;
                raccoon.position = startPosition;
            });
        }

        public void InitTimer()
        {
            timer = 0f;
            unlocked = false;
        }

        public void AsignRaccoonToEntry(List<WSLevelEntry> entries, int index)
        {
            if (index < 0 || index >= entries.Count)
            {
                return;
            }
            startPosition = entries[index].transform.position + entryOffset;
            if (raccoon != null)
            {
                raccoon.gameObject.SetActive(true);
                raccoon.position = startPosition;
            }
        }

        /// <summary>
        /// Runs toward level index; onUnlock is called once, on arrival.
        /// </summary>
        public void UpdateRaccoon(List<WSLevelEntry> entries, int index, Action onUnlock)
        {
            if (unlocked || index < 0 || index >= entries.Count)
            {
                return;
            }

            timer += Time.unscaledDeltaTime;
            float factor = runDuration > 0f ? Mathf.Clamp01(timer / runDuration) : 1f;
            if (raccoon != null)
            {
                raccoon.position = Vector3.Lerp(startPosition, entries[index].transform.position + entryOffset, factor);
            }

            if (factor >= 1f)
            {
                unlocked = true;
                if (raccoon != null)
                {
                    raccoon.gameObject.SetActive(false);
                }
                if (onUnlock != null)
                {
                    onUnlock();
                }
            }
        }
    }
}
