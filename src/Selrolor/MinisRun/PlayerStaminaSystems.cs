namespace Selrolor.MinisRun
{
    /// <summary>
    /// Feature for the player's stamina. No declared system belongs to it yet.
    /// </summary>
    public class PlayerStaminaSystems : Feature
    {
        public PlayerStaminaSystems(Contexts contexts) : base("Player Stamina Systems")
        {
        }
    }
}
