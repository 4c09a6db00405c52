/*
 * Asset holding the ordered tutorial steps of the outgame, created through the editor's SO menu.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Selrolor.MinisRun
{
    [CreateAssetMenu(fileName = "OutgameTutorialStepsSO", menuName = "SO/OutgameTutorialStepsSO")]
    public class OutgameTutorialStepsSO : ScriptableObject
    {
        public List<TutorialBaseStep> Steps;
    }
}
