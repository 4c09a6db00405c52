/*
 * Swaps an asset name for its world-skin variant as soon as an entity gets an Asset component. The
 * variant name is the plain name with the world suffix appended. The suffix comes from the new
 * world skin if there is one, otherwise from the mission data.
 */
using Entitas;
using Selrolor.MinisRun;
using System.Collections.Generic;
using UnityEngine;

public sealed class ReplaceLandAssetSystem : ReactiveSystem<GameEntity>
{
    private readonly GameContext gameContext;
    public ReplaceLandAssetSystem(Contexts contexts) : base(contexts.game)
    {
        gameContext = contexts.game;
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
    {
        return context.CreateCollector(GameMatcher.Asset.Added());
    }

    protected override bool Filter(GameEntity entity)
    {
        return true;
    }

    protected override void Execute(List<GameEntity> entities)
    {
        string worldSuffix = gameContext.worldEntity.hasNewWorldSkin ? gameContext.worldEntity.newWorldSkin.WorldSuffix : gameContext.worldEntity.missionData.MissionData.Worldskin;

        foreach (var e in entities)
        {

            string nameVariation = e.asset.name + worldSuffix;

            //skin is already loaded
            if (gameContext.worldEntity.loadedResources.Map.ContainsKey(nameVariation))
            {
                // Writing the field directly raises no Asset event, so the entity does not trigger
                // this system again.
                e.asset.name = nameVariation;
            }
            else if (!gameContext.worldEntity.loadedResources.Map.ContainsKey(e.asset.name))
            {
                var variationGO = Resources.Load<GameObject>(nameVariation);
                if (variationGO != null)
                {
                    gameContext.worldEntity.loadedResources.Map.Add(nameVariation, variationGO);
                    e.asset.name = nameVariation;
                }
            }
        }
    }
}
