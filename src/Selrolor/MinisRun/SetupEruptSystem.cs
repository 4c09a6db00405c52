/*
 * Gives a particle system its erupt colours once the entity's view is added. The main module's
 * start colour becomes the entity's gradient, and the system is cleared and restarted.
 */
using Entitas;
using UnityEngine;

namespace Selrolor.MinisRun {
    public sealed class SetupEruptSystem : ReactiveSystem<GameEntity> {
        readonly GameContext gameContext;
        public SetupEruptSystem(Contexts contexts) : base(contexts.game) {
            gameContext = contexts.game;
        }

        protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context) {
            return context.CreateCollector(GameMatcher.View);
        }

        protected override bool Filter(GameEntity entity) {
            return entity.hasEruptGradient && entity.hasParticleSystemViewLink;
        }

        protected override void Execute(System.Collections.Generic.List<GameEntity> entities) {
            foreach (var e in entities) {
                var particleSystemLink = e.particleSystemViewLink;
                // main is a module handle whose setters write straight into the particle system,
                // so the assignment takes effect without reassigning the module.
                var partSystemMain = particleSystemLink.Component.main;
                partSystemMain.startColor = new ParticleSystem.MinMaxGradient(){
                    mode = ParticleSystemGradientMode.Gradient,
                    color = Color.clear,
                    gradient = e.eruptGradient.Gradient
                };
                // Clear drops particles already emitted with the old colours before Play starts
                // the system again.
                particleSystemLink.Component.Clear();
                particleSystemLink.Component.Play();
            }
        }
    }
}
