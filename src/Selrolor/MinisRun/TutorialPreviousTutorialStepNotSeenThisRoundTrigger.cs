/*
 * A trigger asset without fields of its own, recognised purely by its type.
 */
using Entitas;
using UnityEngine;

namespace Selrolor.MinisRun
{
    [CreateAssetMenu(menuName = "Tutorial/Triggers/PreviousTutorialStepNotSeenThisRound", fileName = "Trigger_PreviousTutorialStepNotSeenThisRound")]
    public class TutorialPreviousTutorialStepNotSeenThisRoundTrigger : TutorialTrigger
    {
    }
}
