using UnityEngine;

namespace Selrolor.MinisRun
{
    /// <summary>
    /// Base asset for what a tutorial step does when its target is clicked.
    /// </summary>
    public abstract class TutorialAction : ScriptableObject
    {
        public abstract void Execute();
    }
}
