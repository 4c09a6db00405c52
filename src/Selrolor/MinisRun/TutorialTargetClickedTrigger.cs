/*
 * A trigger asset with no data, identified only by its type.
 */
using Entitas;
using UnityEngine;

namespace Selrolor.MinisRun
{
    [CreateAssetMenu(menuName = "Tutorial/Triggers/TargetClicked", fileName = "Trigger_TargetClicked")]
    public class TutorialTargetClickedTrigger : TutorialTrigger
    {
    }
}
