/*
 * Copies an entity's Position into its view's transform once, when the View component is added.
 * Later Position changes are not handled here.
 */
using Entitas;
using Entitas.Unity;
using UnityEngine;
using UnityEngine.Assertions;

public sealed class SetViewPositionSystem : ReactiveSystem<GameEntity> {
	public SetViewPositionSystem(Contexts contexts) : base(contexts.game) {
	}

	protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context) {
		return context.CreateCollector(GameMatcher.View);
	}

	protected override bool Filter(GameEntity entity) {
		return entity.hasView && entity.hasPosition;
	}

	protected override void Execute(System.Collections.Generic.List<GameEntity> entities) {
		foreach (var e in entities) {
            var primaryViewGO = e.view.gameObject;
            primaryViewGO.transform.position = e.position.Value;
        }
	}
}
