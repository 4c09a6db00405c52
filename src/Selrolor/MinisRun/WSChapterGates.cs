using System;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Selrolor.MinisRun
{
    /// <summary>
    /// The star gates at the start of each chapter after the first. A gate stays closed, showing
    /// the stars it needs, until its chapter is reached; tapping a closed gate reports too few
    /// stars.
    /// </summary>
    [Serializable]
    public class WSChapterGates : BaseCollectionView<Button, WSChapterData>
    {
        private WSChapterBackgrounds chapterBackgrounds;
        private List<WSChapterData> chapters;

        public void SetupEntries(List<WSChapterData> chapterList, WSChapterBackgrounds backgrounds)
        {
            chapters = chapterList;
            chapterBackgrounds = backgrounds;
            SetupEntries(chapterList);
        }

        protected override void InitializeEntry(int index, WSChapterData data)
        {
            RectTransform gateTransform = (RectTransform) Entries[index].transform;
            gateTransform.anchoredPosition = new Vector2(chapterBackgrounds.GetChapterOffset(index), 0f);
        }

        /// <summary>
        /// Gates of chapters up to the reached one are open and hidden; while a new chapter is
        /// being unlocked its gate stays until the unlock is shown. A closed gate shows the stars
        /// won against the stars it needs, e.g. 12/30.
        /// </summary>
        public void SetupEntriesState(int count, int totalStars, int reachedChapter, bool unlockingNewChapter, Action notEnoughStarsCallback)
        {
            for (int i = 0; i < count && i < Entries.Count; i++)
            {
                Button gate = Entries[i];
                bool open = i == 0 || i < reachedChapter || (i == reachedChapter && !unlockingNewChapter);
                gate.gameObject.SetActive(!open);

                TextMeshProUGUI starsText = gate.GetComponentInChildren<TextMeshProUGUI>(true);
                if (starsText != null && chapters != null && i < chapters.Count)
                {
                    starsText.text = totalStars + "/" + chapters[i].RequiredStars;
                }

                gate.onClick.RemoveAllListeners();
                if (!open && notEnoughStarsCallback != null)
                {
                    gate.onClick.AddListener(() => notEnoughStarsCallback());
                }
            }
        }
    }
}
