/*
 * A trigger asset with no data of its own, told apart from other triggers only by its type.
 */
using Entitas;
using UnityEngine;

namespace Selrolor.MinisRun
{
    [CreateAssetMenu(menuName = "Tutorial/Triggers/CharacterUpgradePossible", fileName = "Trigger_CharacterUpgradePossible")]
    public class TutorialCharacterUpgradPossibleTrigger : TutorialTrigger
    {
    }
}
