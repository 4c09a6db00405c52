/*
 * A trigger asset that carries a level id, set in the inspector and read through LevelId.
 */
using UnityEngine;

namespace Selrolor.MinisRun
{
    [CreateAssetMenu(menuName = "Tutorial/Triggers/LevelNotPassed", fileName = "Trigger_LevelNotPassed")]
    public class TutorialLevelNotPassedTrigger : TutorialTrigger
    {
        [SerializeField] private int levelId;
        public int LevelId => levelId;
    }
}
