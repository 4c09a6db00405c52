using System.Collections.Generic;
using Selrolor.MinisRun;

/// <summary>
/// Helpers that put level elements into the running world.
/// </summary>
public static class GameExtensions
{
    /// <summary>
    /// Queues copies of the elements on the world, kept in order of x position, for the world to
    /// spawn as it reaches them; the caller may reuse its list.
    /// </summary>
    public static void AddLevelElements(this GameContext gameContext, List<LevelElementData> levelElements)
    {
        List<LevelElementData> queue = gameContext.worldEntity.world.levelElements;

        foreach (LevelElementData element in levelElements)
        {
            int index = queue.FindLastIndex(x => x.Position.x <= element.Position.x) + 1;
            queue.Insert(index, new LevelElementData(element));
        }
    }

    /// <summary>
    /// Creates the element's entity at once: its pooled view is the prefab under LevelElements/,
    /// and each enabled property adds its components. A synchronous load shows the element in
    /// the same frame.
    /// </summary>
    public static GameEntity CreateLevelElement(this GameContext gameContext, LevelElementData data, bool loadAssetAsync = true)
    {
        GameEntity entity = gameContext.CreateEntity();
        entity.AddAsset("LevelElements/" + data.AssetName);
        entity.AddPosition(data.Position);

        data.Platform.AddToEntity(entity);
        data.Obstacle.AddToEntity(entity);
        data.Collectible.AddToEntity(entity);
        data.Flying.AddToEntity(entity);
        data.Trigger.AddToEntity(entity);

        entity.isLoadAssetAsync = loadAssetAsync;
        entity.isPoolable = true;
        return entity;
    }
}
