/*
 * A trigger asset tied to one outgame tutorial level, chosen in the inspector and exposed
 * read-only as TutorialLevel.
 */
using UnityEngine;

namespace Selrolor.MinisRun
{
    [CreateAssetMenu(menuName = "Tutorial/Triggers/TutorialLevelUnlocked", fileName = "Trigger_TutorialLevelUnlocked")]
    public class TutorialLevelUnlockedTrigger : TutorialTrigger
    {
        [SerializeField] private TutorialOutgameLevel tutorialLevel;
        public TutorialOutgameLevel TutorialLevel => tutorialLevel;
    }
}
