/*
 * Builds and lays out the horizontal strip of chapter backgrounds for the level map.
 * CreateEntriesIfNeeded loads one WSChapterBg prefab per chapter, choosing it by name from the
 * chapter settings, and parents it under the given transform. SetupEntriesPosition then places the
 * entries side by side by summing their widths. The getters turn a chapter index or a global level
 * index into an offset, a width or a slot transform. Offsets are only valid after
 * SetupEntriesPosition has run.
 */
using System;
using UnityEngine;

namespace Selrolor.MinisRun
{
    [Serializable]
    public class WSChapterBackgrounds : BaseCollectionView<WSChapterBg, WSChapterData>
    {
        /// <summary>
        /// Entries need no per-entry data here; their positions come from SetupEntriesPosition.
        /// </summary>
        protected override void InitializeEntry(int index, WSChapterData data)
        {
        }

        public override void CreateEntriesIfNeeded(Transform parent, int count)
        {
            ChapterSettingsSO[] chapterSettings = SettingsService.SettingsSO.ChapterSettings;

            // Entries.Count doubles as the chapter index, so the nth entry uses the nth
            // ChapterSettingsSO, and count must not exceed that array. Existing entries are kept,
            // so a later call with a smaller count adds nothing.
            while (Entries.Count < count)
            {
                WSChapterBg prefab = Resources.Load<WSChapterBg>("UI/Components/Chapters/" + chapterSettings[Entries.Count].ChapterPrefabName);
                WSChapterBg newEntry = GameObject.Instantiate(prefab);
                
                RectTransform newRectTransform = newEntry.GetComponent<RectTransform>();
                newRectTransform.SetParent(parent);
                // After reparenting, scale, position and sizeDelta are reset so the instance
                // follows its anchors in the new parent instead of keeping the prefab's values.
                newRectTransform.localScale = Vector3.one;
                newRectTransform.anchoredPosition3D = Vector3.zero;
                newRectTransform.sizeDelta = Vector2.zero;
                
                Entries.Add(newEntry);
            }
        }
        
        public void SetupEntriesPosition(int chaptersCount)
        {
            float offset = 0f;
            
            // Offsets accumulate left to right. For example, widths 800 and 600 give offsets 0 and
            // 800.
            for (int i = 0; i < chaptersCount; i++)
            {
                Entries[i].SetOffset(offset);
                offset += Entries[i].Size;
            }
        }
        
        public float GetChapterOffset(int index)
        {
            // A negative index yields 0, so callers can ask for the chapter before the first
            // without a bounds check.
            return  index < 0 ? 0 : Entries[index].Offset;
        }

        public float GetChapterSize(int index)
        {
            return  index < 0 ? 0 : Entries[index].Size;
        }

        /// <summary>
        /// Converts a global level index into a slot of one chapter by subtracting the slot counts
        /// of all earlier chapters. For example, with chapters of 5 and 4 slots, chapterId 2 and
        /// index 11 give slot 11-5-4=2.
        /// </summary>
        public RectTransform GetLevelEntrySlot(int chapterId, int index)
        {
            for (int i = 0; i < chapterId; i++)
            {
                index -= Entries[i].GetSlotsCount();
            }

            return Entries[chapterId].GetLevelEntrySlot(index);
        }
    }
}
