using Selrolor.MinisRun;

/// <summary>
/// While the player is on clouds, lays the raccoon's row of cloud platforms ahead of the player
/// each frame, so it runs over the gaps; OnClouds is counted down in real time and removed at its
/// end.
/// </summary>
public class PlayerCloudsExecuteSystem : RaccoonCloudsExecuteSystem
{
    public PlayerCloudsExecuteSystem(Contexts contexts) : base(contexts)
    {
    }

    public override void Execute()
    {
        GameEntity player = gameContext.playerEntity;
        if (gameContext.worldEntity.isPaused || !player.hasView || !player.hasOnClouds)
            return;

        SpawnClouds(player, GetClosestCloud());
        player.onClouds.Duration -= GameTime.UnscaledDeltaTime;
        if (player.onClouds.Duration <= 0f)
            player.RemoveOnClouds();
    }
}
