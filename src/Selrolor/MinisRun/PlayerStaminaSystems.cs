namespace Selrolor.MinisRun
{
    /// <summary>
    /// Feature for the player's stamina: obstacle hits cost stamina, and the invulnerability a hit
    /// gives runs out.
    /// </summary>
    public class PlayerStaminaSystems : Feature
    {
        public PlayerStaminaSystems(Contexts contexts) : base("Player Stamina Systems")
        {
            Add(new PlayerObstacleHitSystem(contexts));
            Add(new PlayerInvulnerabilitySystem(contexts));
        }
    }
}
