/*
 * Lays a row of cloud platforms ahead of the raccoon while it is in god mode. Each frame Execute
 * finds the raccoon, picks the existing cloud with the largest x, and SpawnClouds appends cloud
 * entities after it, one cloudSize apart, until the row passes a point endPos units to the right
 * of the raccoon's view. Each cloud is an entity with an asset path, a position and the Cloud,
 * Poolable and Platform flags.
 */
using Entitas;
using UnityEngine;

public class RaccoonCloudsExecuteSystem : IExecuteSystem
{
    private const string cloudPrefab = "LevelElements/Cloud";
    /// <summary>
    /// Distance past the raccoon's x that the row must reach; inside SpawnClouds a local of the
    /// same name shadows it.
    /// </summary>
    private const float endPos = 5f;

    private readonly float YPos;
    private readonly float cloudSize;

    protected readonly GameContext gameContext;
    private readonly IGroup<GameEntity> cloudGroup;
    private readonly IGroup<GameEntity> raccoonGroup;

    public RaccoonCloudsExecuteSystem(Contexts contexts)
    {
        this.gameContext = contexts.game;
        this.cloudGroup = gameContext.GetGroup(GameMatcher.Cloud);
        this.raccoonGroup = gameContext.GetGroup(GameMatcher.Raccoon);
        this.cloudSize = SettingsService.SettingsSO.CloudSize;
        this.YPos = SettingsService.SettingsSO.CloudsYPosition;
    }

    public virtual void Execute()
    {
        // GetSingleEntity gives null when no raccoon exists, so the system does nothing until one
        // is created.
        GameEntity racoon = raccoonGroup.GetSingleEntity();
        if (racoon == null)
            return;

        if (racoon.hasView && racoon.isGodMode)
        {
            GameEntity closestCloud = GetClosestCloud();
            SpawnClouds(racoon, closestCloud);
        }
    }

    /// <summary>
    /// Returns the cloud with the largest x, the right end of the row, or null when there are none;
    /// new clouds continue from it.
    /// </summary>
    protected GameEntity GetClosestCloud()
    {
        GameEntity result = null;
        foreach (GameEntity cloud in cloudGroup.GetEntities())
        {
            if (result == null || cloud.position.Value.x > result.position.Value.x)
            {
                result = cloud;
            }
        }
        return result;
    }

    protected void SpawnClouds(GameEntity player, GameEntity closestCloud)
    {
        Vector3 playerPos = player.view.gameObject.transform.position;
        // With no clouds yet, the row starts half a cloud behind the raccoon.
        float startPos = closestCloud != null ? closestCloud.position.Value.x : playerPos.x - cloudSize / 2;
        float endPos = playerPos.x + RaccoonCloudsExecuteSystem.endPos;

        // The counter moves before each spawn, so the first cloud sits one cloudSize after
        // startPos and the last can overshoot endPos. Example: raccoon x 10, cloudSize 2, no
        // clouds gives startPos 9 and endPos 15, and clouds at 11, 13 and 15. Next frame the
        // rightmost cloud is at 15, which is not below 15, so nothing spawns until the raccoon
        // moves on.
        float i = startPos;
        while (i < endPos)
        {
            i += cloudSize;
            GameEntity cloud = gameContext.CreateEntity();
            cloud.AddAsset(cloudPrefab);
            cloud.AddPosition(new Vector3(i, YPos, 0));
            cloud.isCloud = true;
            cloud.isPoolable = true;
            cloud.isPlatform = true;
        }
    }
}
