/*
 * A trigger asset tied to a single ScreenId, chosen in the inspector and exposed read-only through
 * ScreenId.
 */
using Entitas;
using UnityEngine;

namespace Selrolor.MinisRun
{
    [CreateAssetMenu(menuName = "Tutorial/Triggers/ScreenClosed", fileName = "Trigger_ScreenClosed")]
    public class TutorialScreenClosedTrigger : TutorialTrigger
    {
        [SerializeField] private ScreenId screenId;

        public ScreenId ScreenId => screenId;
    }
}
