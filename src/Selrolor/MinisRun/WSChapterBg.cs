/*
 * Represents one chapter background, which exposes its width (Size) and its horizontal Offset for
 * the strip layout and holds the level-entry slots. On Awake it asynchronously loads a matching
 * background image and instantiates it behind its content. Offset changes only through SetOffset,
 * which also moves chapterRT.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Selrolor.MinisRun
{
    public class WSChapterBg : MonoBehaviour
    {
        [SerializeField] private RectTransform chapterRT;
        [SerializeField] private List<RectTransform> Slots;
        public float Size => chapterRT.sizeDelta.x;
        public float Offset { get; private set; }

        #region Unity

        private void Awake()
        {
            // Removing "(Clone)" makes the name match the resource path, so an instance of "X"
            // loads "UI/Components/Chapters/XBg".
            name = name.Replace("(Clone)", string.Empty);

            ResourceRequest loadBgRequest = Resources.LoadAsync<RectTransform>("UI/Components/Chapters/" + name + "Bg");
            UIEntity loadBgTask = Contexts.sharedInstance.uI.CreateEntity();
            loadBgTask.AddAsyncRequest(loadBgRequest , () =>
            {
                RectTransform chapterBG = (RectTransform) loadBgRequest.asset;
                RectTransform bgInstance = Instantiate(chapterBG, chapterRT);
                // As first sibling, the background is drawn before, and so behind, the slots and
                // other children of chapterRT.
                bgInstance.SetAsFirstSibling();
            });
        }
        
        public int GetSlotsCount()
        {
            return Slots.Count;
        }

        public RectTransform GetLevelEntrySlot(int index)
        {
            return Slots[index];
        }

        public void SetOffset(float _offest)
        {
            Offset = _offest;
            // Only x moves; y is pinned to 0.
            chapterRT.anchoredPosition = new Vector2(Offset, 0);
        }

        #endregion
    }
}
