/*
 * Once a swinging object's view exists, moves its container onto the anchor point while the
 * collider stays where it was.
 */
using Entitas;
using UnityEngine;

namespace Selrolor.MinisRun {
	public sealed class SetSwingingObjSystem : ReactiveSystem<GameEntity> {

		public SetSwingingObjSystem(Contexts contexts) : base(contexts.game) {
		}

		protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context) {
			return context.CreateCollector(GameMatcher.View.Added());
		}

		protected override bool Filter(GameEntity entity) {
			return entity.hasSwingingData;
		}

		protected override void Execute(System.Collections.Generic.List<GameEntity> entities) {
			foreach (var e in entities) {
                GameObject cont = e.view.gameObject;
                BoxCollider2D baseCollider = cont.GetComponentInChildren<BoxCollider2D>();
                // The offset runs from the collider's centre toward the anchor, measured in
                // fractions of the collider's size. For a 2×4 collider and anchor (0.5, 1) it is
                // (0, 2), and anchor (0.5, 0.5) gives zero.
                Vector3 pivotOffset = new Vector3(baseCollider.size.x * (e.swingingData.Anchor.x - 0.5f), baseCollider.size.y * (e.swingingData.Anchor.y - 0.5f));
                cont.transform.position = e.position.Value + pivotOffset;
                e.ReplacePosition(cont.transform.position);

                // Moving the collider back by the same offset in local space cancels the
                // container's shift.
                baseCollider.transform.localPosition = -pivotOffset;
            }
		}
	}
}
