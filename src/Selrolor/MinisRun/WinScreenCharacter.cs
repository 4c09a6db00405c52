/*
 * Shows the characters played in the run on the win screen. Init reads the played character ids
 * from the UI entity, instantiates each character's UI asset into the matching slot and hides any
 * extra slots. When at most one character played, it moves the first slot into a separate holder.
 * After 0.2 s, Animate starts a staggered win animation and sound for each character. charIds and
 * charactersTransforms are parallel lists that Animate walks by the same index.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

namespace Selrolor.MinisRun
{
    [Serializable]
    public class WinScreenCharacter
    {
        /// <summary>
        /// There is one slot per visible position, and ids beyond this array's length are not
        /// shown.
        /// </summary>
        [SerializeField] private WinScreenCharacterSlot[] characterSlots;
        [SerializeField] private RectTransform singleCharacterSlot; // displayed when only one character was played.

        private readonly List<RectTransform> charactersTransforms = new List<RectTransform>();
        private List<int> charIds = new List<int>();
        
        public void Init(UIEntity parameters)
        {
            // Without the response component, nothing is placed and Animate is never scheduled.
            if (!parameters.hasUIWinScreenCharactersResponse)
                return;
            
            SetCharactersInSlots(parameters.uIWinScreenCharactersResponse.playedCharacters);
            SetCharacterSlotForOneCharacterIfNeeded();
            DOVirtual.DelayedCall(0.2f, Animate);
        }

        /// <summary>
        /// charIndex receives the character id from Animate. A character with an
        /// IAnimatorController is forced into its Upgrade animation; any other character plays the
        /// "UIJumpAndWinAnim" state directly. The win sound plays in both cases.
        /// </summary>
        private void PlayCharacterAnim(int charIndex, Animator character)
        {
            IAnimatorController crossFadeController = character.GetComponent<IAnimatorController>();
            if (crossFadeController != null)
            {
                crossFadeController.ForceAnimation(charIndex, CharAnimationType.Upgrade);
            }
            else
            {
                character.Play("UIJumpAndWinAnim");
            }
            
            PlayCharacterSound(charIndex);
        }

        private void SetCharactersInSlots(List<int> characterIds)
        {
            // This keeps a reference to the caller's list rather than a copy.
            charIds = characterIds;
            for (int i = 0; i < characterSlots.Length; i++)
            {
                // For example, with 3 slots and 2 ids, slot 2 is disabled and slots 0 and 1 are
                // filled.
                if (i >= charIds.Count)
                {
                    // Not enough characters in collection, making empty slots invisible.
                    characterSlots[i].DisableSlot();
                }
                else
                {
                    RectTransform characterUiElement = GetCharacterById(characterIds[i]);
                    if (characterUiElement == null)
                    {
                        // A skipped character adds a null placeholder, so charactersTransforms
                        // stays in step with charIds, and Animate indexes both lists in step.
                        charactersTransforms.Add(null);
                        continue;
                    }

                    if (i >= characterSlots.Length)
                        continue;
                    
                    characterSlots[i].EnableSlot();

                    // Replace a character in a slot
                    characterUiElement.transform.SetParent(characterSlots[i].characterContainer);

                    // Reset local position of the character
                    characterUiElement.transform.localScale = Vector3.one;
                    // anchoredPosition3D and sizeDelta are zeroed so the character sits at the
                    // container's anchors with no size offset.
                    characterUiElement.anchoredPosition3D = Vector3.zero;
                    characterUiElement.sizeDelta = Vector2.zero;
                    charactersTransforms.Add(characterUiElement.transform as RectTransform);
                }
            }
        }

        private RectTransform GetCharacterById(int charId)
        {
            RectTransform source = Contexts.sharedInstance.uI.GetCharacterUIAsset(charId);
            RectTransform characterUiElement = UnityEngine.Object.Instantiate(source);
            return null == characterUiElement ? null : characterUiElement;
        }

        public void Animate()
        {
            // This guards the case where Init returned early and charIds is still empty.
            if(charIds == null || charIds.Count == 0) 
                return;
            
            for (int i = 0; i < charIds.Count && i < charactersTransforms.Count; i++)
            {
                int charId = charIds[i];
                RectTransform character = charactersTransforms[i];
                if (character == null)
                    continue;
                // Each character starts 0.25 s after the previous one (0, 0.25, 0.5 ...). charId
                // and character are per-iteration locals, so each closure keeps its own pair.
                DOVirtual.DelayedCall(0.25f * i,
                    () => PlayCharacterAnim(charId, character.GetComponent<Animator>()));
            }
        }

        private void SetCharacterSlotForOneCharacterIfNeeded()
        {
            // The check also matches zero characters, and it needs at least one entry in
            // characterSlots.
            if (charIds.Count <= 1)
            {
                // Set the only visible character slot to the different parent.
                characterSlots[0].characterSlot.SetParent(singleCharacterSlot);
                characterSlots[0].characterSlot.anchoredPosition = Vector2.zero;
            }
        }

        private void PlayCharacterSound(int charIndex)
        {
            // The sound is requested by creating a state entity that carries the character id and
            // the WinReaction type.
            Contexts.sharedInstance.state.CreateEntity().AddPlayCharacterSoundEffect(charIndex, CharacterSoundType.WinReaction);
        }
    }
}
