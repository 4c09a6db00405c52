/*
 * A trigger asset with no fields, identified only by its type.
 */
using UnityEngine;

namespace Selrolor.MinisRun
{
    [CreateAssetMenu(menuName = "Tutorial/Triggers/EndlessScreenDone", fileName = "Trigger_EndlessScreenDone")]
    public class TutorialEndlessScreenDoneTrigger : TutorialTrigger
    {
    }
}
