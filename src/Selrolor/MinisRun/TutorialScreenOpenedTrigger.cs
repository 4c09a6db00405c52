/*
 * A trigger asset bound to one inspector-chosen ScreenId, readable through the ScreenId property.
 */
using Entitas;
using UnityEngine;

namespace Selrolor.MinisRun
{
    [CreateAssetMenu(menuName = "Tutorial/Triggers/ScreenOpened", fileName = "Trigger_ScreenOpened")]
    public class TutorialScreenOpenedTrigger : TutorialTrigger
    {
        [SerializeField] private ScreenId screenId;

        public ScreenId ScreenId => screenId;
    }
}
