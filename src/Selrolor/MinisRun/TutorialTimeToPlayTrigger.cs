/*
 * A trigger asset holding one outgame tutorial level, set in the inspector and exposed read-only
 * as TutorialLevel.
 */
using UnityEngine;

namespace Selrolor.MinisRun
{
    [CreateAssetMenu(menuName = "Tutorial/Triggers/TutorialTimeToPlay", fileName = "Trigger_TutorialTimeToPlay")]
    public class TutorialTimeToPlayTrigger : TutorialTrigger
    {
        [SerializeField] private TutorialOutgameLevel tutorialLevel;
        public TutorialOutgameLevel TutorialLevel => tutorialLevel;
    }
}
