/*
 * Holds the chest screen's hints. A tutorial hand appears three seconds after being armed, only
 * for tutorial chests, and a tap-to-continue prompt is toggled directly.
 */
using DG.Tweening;
using System;
using UnityEngine;

namespace Selrolor.MinisRun
{
    [Serializable]
    public class CRHints : MonoBehaviour
    {
        [SerializeField] GameObject tutorialHand;
        [SerializeField] Vector3 handPosCenter;
        [SerializeField] Vector3 handPosLeft;
        [SerializeField] GameObject tapToContinue;

        private bool isTutorialChest;
        private bool isNew;
        
        DG.Tweening.Sequence handSequence;

        public void Setup(bool isChestNew, bool isChestTutorial)
        {
            // Stored for ActivateHandIfInTutorial; the hand starts hidden.
            isNew = isChestNew;
            isTutorialChest = isChestTutorial;
            tutorialHand.SetActive(false);
        }


        public void ActivateHandIfInTutorial()
        {
            if (!isTutorialChest)
            {
                return;
            }
            // New chests centre the hand; otherwise it sits at the left position.
            tutorialHand.GetComponent<RectTransform>().anchoredPosition = isNew ? handPosCenter : handPosLeft;
            // The three-second delay runs on unscaled time. The sequence is kept so that
            // DeactivateHand can cancel it before it shows the hand.
            handSequence =  DG.Tweening.DOTween.Sequence().
                InsertCallback(3, () => { 
                    tutorialHand.SetActive(true); 
                }).SetUpdate(true);            
        }

        public void DeactivateHand()
        {
            // Killing the pending sequence stops a late callback from showing the hand again after
            // it was hidden.
            if (handSequence != null)
            {
                handSequence.Kill();
            }
            tutorialHand.SetActive(false);
        }

        public void ShowTapToContinue()
        {
            tapToContinue.SetActive(true);
        }

        public void HideTapToContinue()
        {
            tapToContinue.SetActive(false);
        }
    }
}
