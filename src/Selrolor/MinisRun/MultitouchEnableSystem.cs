using Entitas;
using UnityEngine;

namespace Selrolor.MinisRun
{
    /// <summary>
    /// Turns multi-touch on, so the jump and slide buttons can be held at the same time.
    /// </summary>
    public class MultitouchEnableSystem : IInitializeSystem
    {
        public MultitouchEnableSystem(Contexts contexts)
        {
        }

        public void Initialize()
        {
            Input.multiTouchEnabled = true;
        }
    }
}
