using System;
using System.Collections.Generic;
using UnityEngine;

namespace Selrolor.MinisRun
{
    /// <summary>
    /// The level buttons of the saga map, each placed in its slot of its chapter's background.
    /// Levels up to the unlocked one are open; the unlocked one stays locked while its unlock is
    /// still to be shown.
    /// </summary>
    [Serializable]
    public class WSLevelEntriesCollection : BaseCollectionView<WSLevelEntry, WSLevelData>
    {
        private Action<int> entryPressCallback;
        private List<ChestData> chests;
        private WSChapterBackgrounds chapterBackgrounds;
        private int unlockedLevel;

        public void SetupEntryPressCallback(Action<int> callback)
        {
            entryPressCallback = callback;
        }

        public void SetupEntries(List<WSLevelData> levels, List<ChestData> chestList, WSChapterBackgrounds backgrounds, int unlockedLevelId)
        {
            chests = chestList;
            chapterBackgrounds = backgrounds;
            unlockedLevel = unlockedLevelId;
            SetupEntries(levels);
        }

        protected override void InitializeEntry(int index, WSLevelData data)
        {
            WSLevelEntry entry = Entries[index];
            // A level's chest is shown only while the level is still to be passed.
            bool hasChest = index >= unlockedLevel && chests != null && chests.Exists(chest => chest.Id == data.ChestId);
            entry.SetData(data, hasChest, entryPressCallback);

            RectTransform slot = chapterBackgrounds.GetLevelEntrySlot(data.Chapter, index);
            entry.transform.SetParent(slot, false);
            entry.transform.localPosition = Vector3.zero;
        }

        public void SetupEntriesState(int count, int unlockedLevelId, int selectedId, bool newLevelUnlockAnimation)
        {
            for (int i = 0; i < count && i < Entries.Count; i++)
            {
                bool unlocked = i < unlockedLevelId || (i == unlockedLevelId && !newLevelUnlockAnimation);
                Entries[i].SetState(unlocked, i == selectedId);
            }
        }

        public void RefreshEntryState(int index, int selectedId, int unlockedLevelId)
        {
            if (index < 0 || index >= Entries.Count)
            {
                return;
            }
            Entries[index].SetState(index <= unlockedLevelId, index == selectedId);
        }

        public void UnlockEntry(int index)
        {
            if (index < 0 || index >= Entries.Count)
            {
                return;
            }
            Entries[index].Unlock();
        }
    }
}
