/*
 * In low-performance mode, freezes the animator of collectible views that are being reset for
 * reuse. It reacts to ResetPoolable being added, and ResetPoolableViewSystem clears that flag in
 * its own Execute. Because Filter needs the flag still set, this system must run before that one
 * in the same cycle.
 */
using Entitas;
using UnityEngine;
using UnityEngine.Assertions;
using DG.Tweening;

namespace Selrolor.MinisRun {
    public class PooledViewPerformanceOptimizationSystem : ReactiveSystem<GameEntity> {
        readonly GameContext gameContext;
        public PooledViewPerformanceOptimizationSystem(Contexts contexts) : base(contexts.game) {
            gameContext = contexts.game;
        }

        protected override bool Filter(GameEntity entity) {
            // don't disable animator on high perfomance mode to avoid potential issues
            return entity.isResetPoolable
                && entity.hasView
                && gameContext != null
                && gameContext.worldEntity != null
                && gameContext.worldEntity.isLowPerformance;
        }

        protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context) {
            return context.CreateCollector(
                GameMatcher.ResetPoolable.Added()
            );
        }

        protected override void Execute(System.Collections.Generic.List<GameEntity> entities) {
            foreach(var e in entities)
                if (e.isCollectible)
                    DisableAnimator(e);
        }


        void DisableAnimator(GameEntity entity) {
            var animator = entity.view.gameObject.GetComponent<Animator>();
            if (animator != null && animator.enabled) {
                // Rewinds to normalized time 0, then disables the animator only after one frame's
                // duration, so it stays enabled long enough to apply the rewind.
                animator.Play(0, -1, 0);
                DOVirtual.DelayedCall(Time.deltaTime, () => animator.enabled = false);
            }
        }
    }
}
