/*
 * Reacts to entities that just gained an Asset and keeps only those that are not poolable and have
 * no view yet. Each prefab is loaded from Resources by the asset's name, either at once or through
 * a new entity that carries the ResourceRequest and a callback passing the loaded asset to
 * AddView. AddView instantiates the prefab, puts camera-attached instances under the main camera's
 * parent, then adds the View and links the object to the entity.
 */
using Entitas;
using Entitas.Unity;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Supplies views to the entities with an asset that are not pooled (the player, the raccoon),
/// loading asynchronously when LoadAssetAsync is set.
/// </summary>
public sealed class AddViewSystem : ReactiveSystem<GameEntity>
{
    private readonly GameContext gameContext;

    public AddViewSystem(Contexts contexts) : base(contexts.game)
    {
        gameContext = contexts.game;
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
    {
        return context.CreateCollector(GameMatcher.Asset.Added());
    }

    protected override bool Filter(GameEntity entity)
    {
        return entity.hasAsset && !entity.isPoolable && !entity.hasView;
    }

    protected override void Execute(List<GameEntity> entities)
    {
        foreach (var e in entities)
        {
            if (e.isLoadAssetAsync)
            {
                GameEntity entity = e;
                ResourceRequest assetRequest = Resources.LoadAsync<GameObject>(e.asset.name);
                gameContext.CreateEntity().AddAsyncRequest(assetRequest, () => AddView(entity, (GameObject)assetRequest.asset));
            }
            else
            {
                AddView(e, Resources.Load<GameObject>(e.asset.name));
            }
        }
    }

    private void AddView(GameEntity e, GameObject asset)
    {
        // A null asset means no prefab exists at that path. A disabled entity was destroyed while
        // an asynchronous load was pending. In either case the method only logs and adds no view.
        if (asset == null || !e.isEnabled)
        {
            Debug.Log("Cannot instantiate " + e.asset.name);
            return;
        }

        GameObject go = Object.Instantiate(asset);
        if (e.isCameraAttached)
            go.transform.SetParent(Camera.main.transform.parent);
        e.AddView(go);
        go.Link(e, gameContext);
        e.LinkViewComponents(go);
    }
}
