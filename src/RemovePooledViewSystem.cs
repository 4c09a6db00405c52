/*
 * Handles destroyed entities whose views are poolable; RemoveViewSystem takes the non-poolable
 * ones. A view whose asset-name suffix fits the current world skin is deactivated and pushed onto
 * a stack in the pool container, one stack per asset name. Any other view is destroyed, and the
 * entity loses its View component and Poolable flag.
 */
using System.Collections.Generic;
using Entitas;
using Selrolor.MinisRun;
using UnityEngine;
using Entitas.Unity;
using UnityEngine.Assertions;

public sealed class RemovePooledViewSystem : ReactiveSystem<GameEntity> {
    readonly GameContext gameContext;
    public RemovePooledViewSystem(Contexts contexts) : base(contexts.game) {
        gameContext = contexts.game;
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context) {
        return context.CreateCollector(GameMatcher.Destroyed);
    }

    protected override bool Filter(GameEntity entity) {
        return entity.hasView && entity.isPoolable;
    }

    protected override void Execute(List<GameEntity> entities) {
        foreach (var e in entities) {
            if (ShouldBeStored(e))
                PushIntoPool(e);
            else {
                destroyView(e.view);
                e.RemoveView();
                e.isPoolable = false;
            }
        }
    }

    /// <summary>
    /// Compares the part of the asset name from its last underscore on, underscore included, with
    /// the world skin suffix. For example "Rock_A" yields "_A". A name without an underscore is
    /// always stored.
    /// </summary>
    bool ShouldBeStored(GameEntity e) {
        // only store objects whose name suffix matches the current world skin
        string name = e.asset.name;
        if (name.Contains("_")) {
            string worldSuffix = gameContext.worldEntity.hasNewWorldSkin ? gameContext.worldEntity.newWorldSkin.WorldSuffix : gameContext.worldEntity.missionData.MissionData.Worldskin;
            string suffix = name.Remove(0, name.LastIndexOf('_'));
            return suffix.Equals(worldSuffix);
        } else
            return true;

    }

    void PushIntoPool(GameEntity e) {
        var pools = gameContext.poolContainer.Pools;

        string key = e.asset.name;
        var viewObject = e.view.gameObject;
        if (!pools.ContainsKey(key)) {
            pools.Add(key, new Stack<GameObject>());
        }

        var stack = pools[key];
        stack.Push(viewObject); 

        // Only a listener on the root object is told, and it is told before the object is
        // deactivated.
        var w = viewObject.GetComponent<IPoolDespawnedListener>();
        if (w != null)
            w.OnDespawned(e);

        viewObject.SetActive(false);
        UnlinkIfNeeded(viewObject); 
    }

    void destroyView(ViewComponent viewComponent) {
		var go = viewComponent.gameObject;
		go.Unlink();
        Object.Destroy(go);
	}

    /// <summary>
    /// If the EntityLink holds no entity, only the link component is removed; otherwise the object
    /// is unlinked from its entity.
    /// </summary>
    void UnlinkIfNeeded(GameObject go) {
        EntityLink point = go.GetComponent<EntityLink>();
        if (point != null) {
            if (point.entity == null)
                GameObject.Destroy(point);
            else
                go.Unlink();
        }
    }
}
