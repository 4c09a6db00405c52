namespace Selrolor.MinisRun
{
    /// <summary>
    /// Feature for the difficulty of the endless run. No declared system belongs to it yet.
    /// </summary>
    public class DifficultySystems : Feature
    {
        public DifficultySystems(Contexts contexts) : base("Difficulty Systems")
        {
        }
    }
}
