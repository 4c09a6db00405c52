/*
 * Resets the tint of a view's mesh renderer to white when the ViewLinkMeshRenderer link is added.
 * Links whose renderer is null are skipped.
 */
using Entitas;
using UnityEngine;

namespace Selrolor.MinisRun {

    public class ResetCharacterMaterialSystem : ReactiveSystem<GameEntity> {

        public ResetCharacterMaterialSystem(Contexts contexts) : base(contexts.game) {
        }

        protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context) {
            return context.CreateCollector(GameMatcher.ViewLinkMeshRenderer.Added());
        }

        protected override bool Filter(GameEntity entity) {
            return entity.hasViewLinkMeshRenderer && entity.viewLinkMeshRenderer.Component != null;
        }

        protected override void Execute(System.Collections.Generic.List<GameEntity> entities) {
            foreach(var e in entities) {
                MeshRenderer mr = e.viewLinkMeshRenderer.Component;
                // sharedMaterial is the material asset itself, so every renderer that uses it
                // turns white too.
                mr.sharedMaterial.color = Color.white;
            }
        }
    }
}
