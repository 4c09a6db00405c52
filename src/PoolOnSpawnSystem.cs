/*
 * Tells a view it has been spawned from the pool: when the Poolable flag is added to an entity
 * that already has a view, each IPoolSpawnedListener on that view receives OnSpawned with the
 * entity.
 */
using System.Collections.Generic;
using Entitas;
using Selrolor.MinisRun;
using UnityEngine;
using UnityEngine.Assertions;

public sealed class PoolOnSpawnSystem : ReactiveSystem<GameEntity> {
	public PoolOnSpawnSystem(Contexts contexts) : base(contexts.game) {
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context) {
		return context.CreateCollector(GameMatcher.Poolable.Added());
	}

	protected override bool Filter(GameEntity entity) {
		return entity.hasView;
	}

	protected override void Execute(List<GameEntity> entities) {
		foreach (var e in entities) {
            var go = e.view.gameObject;
            // Only the view's root object is searched, not its children.
            var poolSpawnedListeners = go.GetComponents<IPoolSpawnedListener>();
            foreach(var a in poolSpawnedListeners)
                if (a != null)
                    a.OnSpawned(e);
        }
	}
}
