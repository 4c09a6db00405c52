/*
 * Creates two string entries at startup, "LastScene" defaulting to "homeScreen" and "SceneToLoad"
 * starting empty, both with false as the third argument; nothing here updates them later.
 */
using Entitas;

namespace Selrolor.MinisRun
{
    public class LastSceneSaveDataSystem : IInitializeSystem
    {
        private readonly StateContext stateContext;

        public LastSceneSaveDataSystem(Contexts contexts)
        {
            stateContext = contexts.state;
        }
        public void Initialize()
        {
            stateContext.CreateStringData("LastScene", "homeScreen", false);
            stateContext.CreateStringData("SceneToLoad", string.Empty, false);
        }
    }
}
