using System;
using System.Collections.Generic;
using UnityEngine;

namespace Selrolor.MinisRun
{
    /// <summary>
    /// The horizontal scrolling of the saga map. Positions are level indexes, fractions included:
    /// 6.4 is 40 % of the way from level 6 to level 7. Centring puts that point in the middle of
    /// the viewport; a scroll target is approached smoothly while scrolling is enabled.
    /// </summary>
    [Serializable]
    public class WSScrollView
    {
        [SerializeField] private RectTransform viewport;
        [SerializeField] private RectTransform content;
        /// <summary>
        /// How fast the view closes in on its target, per second of unscaled time.
        /// </summary>
        [SerializeField] private float scrollSpeed = 5f;

        private WSLevelEntriesCollection entries;
        private bool isScrollEnabled = true;
        private bool hasScrollTarget;
        private int scrollTarget;

        public Transform GetViewContent()
        {
            return content;
        }

        public void SetEntries(WSLevelEntriesCollection levelEntries)
        {
            entries = levelEntries;
        }

        public void SetScrollViewState(bool enabled)
        {
            isScrollEnabled = enabled;
        }

        public void SetScrollTarget(int index)
        {
            scrollTarget = index;
            hasScrollTarget = true;
        }

        public void CenterOnSelectedWorld(float index)
        {
            hasScrollTarget = false;
            MoveContentBy(GetOffsetToCenter(index));
        }

        public void UpdateScrollView()
        {
            if (!isScrollEnabled || !hasScrollTarget)
            {
                return;
            }

            float offset = GetOffsetToCenter(scrollTarget);
            if (Mathf.Abs(offset) < 0.5f)
            {
                hasScrollTarget = false;
            }
            MoveContentBy(offset * Mathf.Clamp01(scrollSpeed * Time.unscaledDeltaTime));
            ClampScrollView();
        }

        /// <summary>
        /// Keeps the content covering the viewport, so the map never scrolls past its ends.
        /// </summary>
        public void ClampScrollView()
        {
            float minX = Mathf.Min(0f, viewport.rect.width - content.rect.width);
            Vector2 position = content.anchoredPosition;
            content.anchoredPosition = new Vector2(Mathf.Clamp(position.x, minX, 0f), position.y);
        }

        /// <summary>
        /// The level position now in the middle of the viewport.
        /// </summary>
        public float GetPositionIndex()
        {
            List<WSLevelEntry> levelEntries = GetEntries();
            if (levelEntries.Count == 0)
            {
                return 0f;
            }

            float centerX = viewport.position.x;
            for (int i = 0; i < levelEntries.Count; i++)
            {
                float x = levelEntries[i].transform.position.x;
                if (x >= centerX)
                {
                    if (i == 0)
                    {
                        return 0f;
                    }
                    float previousX = levelEntries[i - 1].transform.position.x;
                    return i - 1 + Mathf.InverseLerp(previousX, x, centerX);
                }
            }
            return levelEntries.Count - 1;
        }

        /// <summary>
        /// The world x shift of the content that centres the level position.
        /// </summary>
        private float GetOffsetToCenter(float index)
        {
            List<WSLevelEntry> levelEntries = GetEntries();
            if (levelEntries.Count == 0)
            {
                return 0f;
            }

            int from = Mathf.Clamp(Mathf.FloorToInt(index), 0, levelEntries.Count - 1);
            int to = Mathf.Min(from + 1, levelEntries.Count - 1);
            float x = Mathf.Lerp(levelEntries[from].transform.position.x, levelEntries[to].transform.position.x, index - from);
            return viewport.position.x - x;
        }

        private List<WSLevelEntry> GetEntries()
        {
            return entries != null ? entries.GetEntries() : new List<WSLevelEntry>();
        }

        private void MoveContentBy(float worldOffsetX)
        {
            Vector3 position = content.position;
            content.position = new Vector3(position.x + worldOffsetX, position.y, position.z);
        }
    }
}
