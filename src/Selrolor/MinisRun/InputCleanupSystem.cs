using Entitas;
using UnityEngine;

namespace Selrolor.MinisRun
{
    /// <summary>
    /// Ends the inputs of the frame once all systems have read them. A buffered input outlives its
    /// frame until its buffer runs out, then lives through one more frame as an unbuffered input.
    /// </summary>
    public class InputCleanupSystem : ICleanupSystem
    {
        private readonly IGroup<InputEntity> inputs;

        public InputCleanupSystem(Contexts contexts)
        {
            inputs = contexts.input.GetGroup(InputMatcher.Input);
        }

        public void Cleanup()
        {
            foreach (InputEntity e in inputs.GetEntities())
            {
                if (!e.hasBuffer)
                {
                    e.Destroy();
                }
                else if (e.buffer.Duration > 0)
                {
                    e.ReplaceBuffer(e.buffer.Duration - Time.deltaTime);
                }
                else
                {
                    e.RemoveBuffer();
                }
            }
        }
    }
}
