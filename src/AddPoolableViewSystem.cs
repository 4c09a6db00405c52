/*
 * Gives each entity that becomes poolable and names an asset a GameObject view. It reuses an
 * inactive object from a stack keyed by asset name when it can, and otherwise loads and
 * instantiates the asset. Initialize stores the empty stack dictionary on a new entity that
 * GetFromPool later reads, so it must run before the first Execute. A synchronous load caches the
 * prefab in the world's loadedResources map; an asynchronous load puts a callback on an
 * AsyncRequest entity, and InstantiateObject attaches the view later.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using Entitas.Unity;
using Selrolor.MinisRun;
using System;
using System.Collections.Generic;
using UnityEngine;

public sealed class AddPoolableViewSystem : ReactiveSystem<GameEntity>, IInitializeSystem
{
    private readonly GameContext gameContext;

    /// <summary>
    /// Created when the system is constructed. Every view handed out here is parented under it with
    /// worldPositionStays false, which keeps the view's local transform values.
    /// </summary>
    private readonly Transform poolableContainer = new GameObject("Pool").transform;

    public AddPoolableViewSystem(Contexts contexts) : base(contexts.game)
    {
        gameContext = contexts.game;
    }

    public void Initialize()
    {
        GameEntity e = gameContext.CreateEntity();
        e.AddPoolContainer(new Dictionary<string, Stack<GameObject>>());
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
    {
        // Only the moment Poolable is added is collected, and Filter then drops entities without
        // Asset, so producers must add Asset before setting the Poolable flag.
        return context.CreateCollector(GameMatcher.Poolable.Added());
    }

    protected override bool Filter(GameEntity entity)
    {
        return entity.hasAsset;
    }

    protected override void Execute(List<GameEntity> entities)
    {
        foreach (var e in entities)
        {
            GameObject go = GetFromPool(e, e.isLoadAssetAsync);
            // Null means an asynchronous load was started; its callback attaches the view later.
            if (go != null)
            {
                e.AddView(go);
                e.isResetPoolable = true;
                go.transform.SetParent(poolableContainer, false);
                go.Link(e, gameContext);
                e.LinkViewComponents(go);
            }
        }
    }

    private GameObject GetFromPool(GameEntity e, bool isLoadAsync)
    {
        Dictionary<string, Stack<GameObject>> pools = gameContext.poolContainer.Pools;
        // A pooled object is reused only when a stack exists for this exact asset name and is not
        // empty.
        if (pools.ContainsKey(e.asset.name))
        {
            Stack<GameObject> stack = pools[e.asset.name];
            if (stack.Count > 0)
            {
                GameObject go = stack.Pop();
                go.SetActive(true);
                return go;
            }
        }

        if (isLoadAsync)
        {
            ResourceRequest assetRequest = Resources.LoadAsync<GameObject>(e.asset.name);
            GameEntity ae = gameContext.CreateEntity();
            ae.AddAsyncRequest(assetRequest, () =>
            {
                InstantiateObject(e, ((GameObject)assetRequest.asset));
            });
            return null;
        }
        else
        {
            GameObject asset = LoadAsset(e);
            var go = GameObject.Instantiate(asset);
            return go;
        }
    }

    private GameObject LoadAsset(GameEntity e)
    {
        if (gameContext.worldEntity.loadedResources.Map.ContainsKey(e.asset.name))
            return gameContext.worldEntity.loadedResources.Map[e.asset.name];


        GameObject loadedAsset = Resources.Load<GameObject>(e.asset.name);

        if (loadedAsset != null && !gameContext.worldEntity.loadedResources.Map.ContainsKey(e.asset.name))
        {
            gameContext.worldEntity.loadedResources.Map.Add(e.asset.name, loadedAsset);
        }

        return loadedAsset;
    }

    private void InstantiateObject(GameEntity e, GameObject asset)
    {
        GameObject go = null;

        try
        {
            if (asset != null && !gameContext.worldEntity.loadedResources.Map.ContainsKey(e.asset.name))
            {
                gameContext.worldEntity.loadedResources.Map.Add(e.asset.name, asset);
            }
            // If Instantiate throws, the exception is logged and go stays null, so no view is
            // added and isLoadAssetAsync stays set.
            go = GameObject.Instantiate(asset);
        }
        catch (Exception exception)
        {
            Debug.Log("Cannot instantiate " + e.asset.name + " exception=" + exception.Message);
        }

        if (go != null)
        {
            e.AddView(go);
            e.isResetPoolable = true;
            e.isLoadAssetAsync = false;
            go.transform.SetParent(poolableContainer, false);

            go.Link(e, gameContext);
            e.LinkViewComponents(go);
        }
    }
}
