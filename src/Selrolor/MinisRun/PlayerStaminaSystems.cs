namespace Selrolor.MinisRun
{
    /// <summary>
    /// Feature for the player's stamina: the invulnerability an obstacle hit gives runs out. The hit
    /// itself is taken with the movement, before the feedback systems that read it.
    /// </summary>
    public class PlayerStaminaSystems : Feature
    {
        public PlayerStaminaSystems(Contexts contexts) : base("Player Stamina Systems")
        {
            Add(new PlayerInvulnerabilitySystem(contexts));
        }
    }
}
