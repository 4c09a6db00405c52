/*
 * Shows or hides a set of GameObjects depending on whether a chosen tutorial level is unlocked.
 * Start registers this object as a listener by adding a component to a new UI entity. When
 * LevelUnlocked is called with the unlocked levels, every non-null element is activated if the
 * chosen level is among them and deactivated otherwise.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Selrolor.MinisRun
{
    public class TutorialLevelUnlockedEnablingSwitch : MonoBehaviour, ITutorialLevelPassedAvailibilityListener
    {
        [Tooltip("When this level unlocked elements will be unlocked")]
        [SerializeField] private TutorialOutgameLevel tutorialLevel;
        [SerializeField] private GameObject[] elementsToSwitch;
        
        private void Start()
        {
            Contexts.sharedInstance.uI.CreateEntity().AddTutorialLevelPassedAvailability(this);
        }

        private void SwitchState(bool enable)
        {
            if (elementsToSwitch == null || elementsToSwitch.Length <= 0)
            {
                return;
            }

            foreach (var element in elementsToSwitch)
            {
                if (null == element)
                {
                    continue;
                }
                
                element.SetActive(enable);
            }
        }

        public void LevelUnlocked(List<TutorialOutgameLevel> unlockedLevels)
        {
            SwitchState(unlockedLevels.Contains(tutorialLevel));
        }
    }
}
