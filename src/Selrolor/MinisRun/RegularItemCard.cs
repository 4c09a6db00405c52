using System;
using UnityEngine;

namespace Selrolor.MinisRun
{
    /// <summary>
    /// The regular side of a selection card: the item's view, name, level and lock state, the
    /// selection border, and the switch to the premium side of the same card.
    /// </summary>
    [Serializable]
    public class RegularItemCard
    {
        [SerializeField] protected GameObject regularContainer;
        [SerializeField] protected GameObject premiumContainer;
        [SerializeField] protected RectTransform itemHolder;
        [SerializeField] protected CSName nameText;
        [SerializeField] protected CSItemCard itemCard;
        [SerializeField] protected GameObject border;
        [SerializeField] protected GameObject lockedOverlay;
        [SerializeField] protected BounceEffect bounceEffect;

        /// <summary>
        /// The item's view, made from its UI prefab; null until created.
        /// </summary>
        protected RectTransform regularObject;

        public void InitCard(bool unlocked, int level)
        {
            itemCard.SetData(unlocked, level);
        }

        public void SetName(string name)
        {
            nameText.SetData(name);
        }

        public void SetBorderState(bool selected)
        {
            border.SetActive(selected);
        }

        /// <summary>
        /// Shows the border with a bounce and lets the item wave.
        /// </summary>
        public void SelectItem(int id)
        {
            SetBorderState(true);
            bounceEffect.Show(Vector3.one * 0.1f, 0.3f);
            ForceAnimation(id, CharAnimationType.Waving);
        }

        public void SetState(bool visible, bool unlocked)
        {
            regularContainer.SetActive(visible);
            lockedOverlay.SetActive(!unlocked);
        }

        /// <summary>
        /// Turns a locked card into an unlocked one with a bounce.
        /// </summary>
        public void Unlock()
        {
            SetState(true, true);
            premiumContainer.SetActive(false);
            bounceEffect.Show(Vector3.one * 0.2f, 0.5f);
        }

        public void ToggleToPremium()
        {
            regularContainer.SetActive(false);
            premiumContainer.SetActive(true);
        }

        public void ToggleToRegular()
        {
            premiumContainer.SetActive(false);
            regularContainer.SetActive(true);
        }

        protected void CreateItem(RectTransform itemPrefab)
        {
            if (itemPrefab == null)
            {
                return;
            }

            regularObject = UnityEngine.Object.Instantiate(itemPrefab, itemHolder);
            regularObject.localScale = Vector3.one;
            regularObject.localPosition = Vector3.zero;
        }

        protected void ForceAnimation(int id, CharAnimationType animationType)
        {
            if (regularObject == null)
            {
                return;
            }

            IAnimatorController animatorController = regularObject.GetComponent<IAnimatorController>();
            if (animatorController != null)
            {
                animatorController.ForceAnimation(id, animationType);
            }
        }
    }
}
