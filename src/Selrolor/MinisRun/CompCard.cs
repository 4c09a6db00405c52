/*
 * Companion card made of a regular and a premium part. SetData stores the id, then passes the
 * name, card init, companion creation, selection and parameters to the regular part. For
 * in-app-purchase companions the premium part also loads its view. The card remembers the previous
 * data and selection so that changes can play transitions. Selecting a card that was not selected
 * plays the regular part's select, and an IAP companion that becomes unlocked plays its unlock.
 */
using QuickEngine.Extensions;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Selrolor.MinisRun
{
    public class CompCard : MonoBehaviour
    {
        [SerializeField] private RegularCompCard RegularPart;
        [SerializeField] private PremiumCompCard PremiumPart;
        [SerializeField] Button button;

        private bool isSelected;
        private bool previouslySelected;
        private CSCompanionData previousCompanionData;

        /// <summary>
        /// Stays -1 until SetData is called.
        /// </summary>
        private int compId = -1;
        
        public int CompanionId
        {
            get => compId;
            private set => compId = value;
        }

        public void ChangeButtonListener(UnityAction callback)
        {
            button.onClick.RemoveAllListeners();
            
            if (callback == null)
                return;
                
            button.onClick.AddListener(callback);
        }

        public void SetData(CSCompanionData compData, bool selected)
        {
            isSelected = selected;
            CompanionId = compData.Id;
            
            SetCompName(compData);
            InitItemCard(compData);
            CreateCompanion(compData);
            
            SetSelectedCompanion(compData);
            SetPremiumCharacter(compData);
            
            RegularPart.SetCompanionParameters(compData);
            
            // Saved after every part is updated, so the helpers above compare against the previous
            // call.
            previouslySelected = selected;
            
            previousCompanionData = compData;
        }

        private void SetCompName(CSCompanionData compData)
        {
            PremiumPart.SetName(compData.Name);
            RegularPart.SetName(compData.Name);
        }

        private void InitItemCard(CSCompanionData compData)
        {
            RegularPart.InitCard(compData.Unlocked, 0);
        }

        private void CreateCompanion(CSCompanionData compData)
        {
            RegularPart.CreatCompanion(compData.Id, compData.Unlocked);
        }

        private void SetSelectedCompanion(CSCompanionData compData)
        {
            // The select animation runs only when the card changes from unselected to selected
            // after an earlier SetData. The first call and all other cases only set the border.
            if (isSelected && previousCompanionData != null && !previouslySelected)
            {
                RegularPart.SelectItem(compData.Id);
            }
            else
            {
                RegularPart.SetBorderState(isSelected);
            }
        }

        private void SetPremiumCharacter(CSCompanionData compData)
        {
            if (compData.IapData.IsIap)
            {
                PremiumPart.CreateCompanion(compData.Id, compData);

                // True only if an earlier call saw this companion locked. Locked data followed by
                // unlocked data plays Unlock instead of setting states.
                bool wasUnavailable = previousCompanionData != null && !previousCompanionData.Unlocked;

                if (compData.Unlocked && wasUnavailable)
                {
                    RegularPart.Unlock();
                }
                else
                {
                    RegularPart.SetState(compData.Unlocked, compData.Unlocked);
                    PremiumPart.SetState(!compData.Unlocked);
                }
            }
            else
            {
                // Non-IAP companions keep the regular part enabled even when locked, passing the
                // unlock state only as the second flag, and hide the premium part.
                RegularPart.SetState(true, compData.Unlocked);
                PremiumPart.SetState(false);
            }
        }

        public void ToggleToRegular()
        {
            RegularPart.ToggleToRegular();
        }

        public void ToggleToPremium()
        {
            RegularPart.ToggleToPremium();
        }
    }
}
