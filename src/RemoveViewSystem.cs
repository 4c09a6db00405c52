/*
 * Destroys the view object of each destroyed entity that is not poolable and then removes its View
 * component. The object is unlinked before it is destroyed. Poolable views go through
 * RemovePooledViewSystem instead.
 */
using System.Collections.Generic;
using Entitas;
using Selrolor.MinisRun;
using UnityEngine;
using Entitas.Unity;
using UnityEngine.Assertions;

public sealed class RemoveViewSystem : ReactiveSystem<GameEntity> {
	public RemoveViewSystem(Contexts contexts) : base(contexts.game) {
	}

	protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context) {
		return context.CreateCollector(GameMatcher.Destroyed);
	}

	protected override bool Filter(GameEntity entity) {
		return entity.hasView && !entity.isPoolable;
	}

	protected override void Execute(List<GameEntity> entities) {
		foreach (var e in entities) {
			destroyView(e.view);
			e.RemoveView();
		}
	}

	void destroyView(ViewComponent viewComponent) {
		var go = viewComponent.gameObject;
		go.Unlink();
		Object.Destroy(go);
	}
}
