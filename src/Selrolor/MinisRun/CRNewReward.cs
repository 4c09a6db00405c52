/*
 * Shows a "new character" or "new companion" banner for a revealed reward. ShowIfNeeded shows it
 * only for a reward flagged IsNew that comes with character or companion data; otherwise the panel
 * fades out. Showing runs a coroutine that waits two frames, fades the panel and its big light in,
 * and fills the title and speech bubble. For characters it also schedules a win-reaction sound
 * half a second later. OnEnable zeroes both alphas so every activation starts invisible.
 */
using System.Collections;
using System.Collections.Generic;
using I2.Loc;
using QuickEngine.Extensions;
using Sirenix.OdinInspector;
using Sirenix.Serialization;
using TMPro;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

namespace Selrolor.MinisRun
{
    public class CRNewReward : MonoBehaviour
    {
        [SerializeField] private CanvasGroup canvasGroup;
        [SerializeField] private Image bigLight;
        
        [SerializeField] private TextMeshProUGUI titleText;
        
        [SerializeField] private RectTransform speachBubbleTransform;
        [SerializeField] private TextMeshProUGUI speachBubbleText;

        private Coroutine showCoroutine;
        
        private void OnEnable()
        {
            canvasGroup.alpha = 0;
            bigLight.color = new Color(bigLight.color.r, bigLight.color.g, bigLight.color.b, 0.0f);
        }

        /// <summary>
        /// Returns true only when the banner is shown. IsNew with both data null, or IsNew false,
        /// hides it and returns false. Character data wins when both are passed.
        /// </summary>
        public bool ShowIfNeeded(GeneratedReward reward, CSCharacterData characterData = null, CSCompanionData companionData = null)
        {
            bool wasShown = false;
            
            if (reward.IsNew && (characterData != null || companionData != null)) 
            {
                Show(characterData, companionData);
                wasShown = true;
            }
            else 
            {
                Hide();
            }

            return wasShown;
        }

        private IEnumerator ShowAnimation(CSCharacterData characterData, CSCompanionData companionData)
        {
            // The fades and texts start only after two frames. A Hide within that window stops the
            // coroutine before anything becomes visible.
            yield return null;
            yield return null;
            
            // Both fades take 0.3 s and are set to independent update, so they run on unscaled
            // time even while the time scale is zero.
            bigLight.DOFade(1f, 0.3f).SetUpdate(true);
            canvasGroup.DOFade(1f, 0.3f).SetUpdate(UpdateType.Normal, true);

            if (characterData != null)
            {
                SetCharData(characterData);
                
                // The 0.5 s delay also runs on unscaled time. It is a separate tween, so stopping
                // the coroutine does not cancel it.
                DOVirtual.DelayedCall(0.5f, () => PlayCharacterSound(characterData.Id), true);
            }
            else if (companionData != null)
            {
                SetCompData(companionData);
            }
        }

        /// <summary>
        /// Stops any earlier show coroutine first, so two show sequences never overlap.
        /// </summary>
        private void Show(CSCharacterData characterData, CSCompanionData companionData)
        {
            if (showCoroutine != null)
            {
                StopCoroutine(showCoroutine);
                showCoroutine = null;
            }

            showCoroutine = StartCoroutine(ShowAnimation(characterData, companionData));
        }
        
        /// <summary>
        /// The warning is logged only when a show was still pending. The fade-out runs every time,
        /// even when the panel is already invisible.
        /// </summary>
        private void Hide()
        {
            if (showCoroutine != null)
            {
                StopCoroutine(showCoroutine);
                showCoroutine = null;
                
                Debug.LogWarning("[CR New Reward] Show coroutine killed");
            }
            
            bigLight.DOFade(0f, 0.3f).SetUpdate(true);
            canvasGroup.DOFade(0f, 0.3f).SetUpdate(UpdateType.Normal, true);
        }

        private void SetCharData(CSCharacterData characterData)
        {
            if (characterData == null)
                return;

            // Only characters use the speech bubble and SetCompData turns it off, so the bubble
            // always matches the last data set.
            speachBubbleTransform.gameObject.SetActive(true);

            titleText.text = ScriptLocalization.chests_new_character;
            speachBubbleText.text = characterData.WelcomeMessage;
        }

        private void SetCompData(CSCompanionData companionData)
        {
            if (companionData == null)
                return;

            speachBubbleTransform.gameObject.SetActive(false);
            
            titleText.text = ScriptLocalization.chests_new_companion;
        }
        
        /// <summary>
        /// The sound is requested as a state entity carrying the character index and the
        /// WinReaction type.
        /// </summary>
        private void PlayCharacterSound(int charIndex)
        {
            var stateCtx = Contexts.sharedInstance.state;
            
            var entity = stateCtx.CreateEntity();
            entity.AddPlayCharacterSoundEffect(charIndex, CharacterSoundType.WinReaction);
        }
    }
}
