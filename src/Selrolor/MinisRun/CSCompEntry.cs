/*
 * One companion entry in a list. Start copies the serialized id into Id, finds an enclosing
 * ScrollRect, and creates a new-label under its holder, giving it the scroll's rect. SetData shows
 * the lock when the companion is not unlocked. SetState greys the image and stops the animator
 * unless the entry is enabled and unlocked, and shows the label for new entries. Call SetData
 * before SetState, because SetState reads the lock's active state.
 */
using I2.Loc;
using UnityEngine;
using UnityEngine.UI;
using Entitas.Unity.VisualDebugging;
using UnityEngine.Events;

namespace Selrolor.MinisRun
{
    public class CSCompEntry : MonoBehaviour
    {
        [SerializeField] private int id;
        [SerializeField] private Animator compAnimator;
        [SerializeField] private Image compRenderer;
        [SerializeField] private GameObject Lock;
        [SerializeField] private Transform newLabelHolder;
        [SerializeField] private NewLabel newLabelPrefab;
        [SerializeField] private Button button;
        
        private NewLabel newLabel;

        private RectTransform parentRectTransform;
        public int Id { get; private set; }

        void Start()
        {
            Id = id;

            var parentScroll = GetComponentInParent<ScrollRect>();
            // This is null when no ScrollRect is above the entry, and the label is then
            // initialised with that null rect.
            parentRectTransform = parentScroll ? parentScroll.transform as RectTransform : null;
            
            if (null == newLabel)
            {
                newLabel = Instantiate(newLabelPrefab, newLabelHolder);
            }

            if (newLabel != null)
            {
                newLabel.Init(parentRectTransform);
            }
        }
        
        public void SetState(bool isEnabled, bool isNew)
        {
            // Reads the lock's current active state, so it reflects the last SetData call.
            compAnimator.enabled = isEnabled && !Lock.activeSelf;

            var color = isEnabled && !Lock.activeSelf ? Color.white : Color.gray;
            
            compRenderer.color = color;

            if (newLabel != null)
            {
                if (isNew)
                {
                    newLabel.Show();
                }
                else
                {
                    newLabel.Hide();
                }
            }
        }

        public void SetData(int ownedParts, int neededParts, bool isNextUpgradeAvailable, bool isUnlocked)
        {
            Lock.SetActive(!isUnlocked);
        }

        /// <summary>
        /// Old listeners are removed first; a null callback leaves the button with no listener.
        /// </summary>
        public void ChangeButtonListener(UnityAction callback)
        {
            button.onClick.RemoveAllListeners();
            if (callback == null)
                return;

            button.onClick.AddListener(callback);
        }
    }
}
