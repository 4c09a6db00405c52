/*
 * Restores a pooled view for reuse when an entity is flagged ResetPoolable. Its 2D colliders are
 * switched back on and its sprite renderer returns to full opacity with pending tweens killed. The
 * flag is then cleared so it can be raised again on the next reuse.
 */
using Entitas;
using UnityEngine;
using Entitas.Unity;
using DG.Tweening;

namespace Selrolor.MinisRun
{
    public class ResetPoolableViewSystem : ReactiveSystem<GameEntity> {
        readonly GameContext gameContext;
        public ResetPoolableViewSystem(Contexts contexts) : base(contexts.game) {
            gameContext = contexts.game;
        }

        protected override bool Filter(GameEntity entity) {
            return  entity.isResetPoolable && entity.hasView;
        }

        protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context) {
            return context.CreateCollector(GameMatcher.ResetPoolable.Added());
        }

        protected override void Execute(System.Collections.Generic.List<GameEntity> entities) {
            foreach (var entity in entities) {
                EnableColliders(entity);
                ResetSpriteRenderer(entity);

                entity.isResetPoolable = false;
            }
        }

        void EnableColliders(GameEntity entity) {
            // GetComponentsInChildren includes the root but skips inactive children by default.
            var colliders = entity.view.gameObject.GetComponentsInChildren<Collider2D>();
            if (colliders != null)
                for (var i = 0; i < colliders.Length; i++)
                    colliders[i].enabled = true;
        }

        void ResetSpriteRenderer(GameEntity entity) {
            var vf = SettingsService.GetSetting<SettingsVisualFeedbackSO>();
            var spriteRenderer = entity.view.gameObject.GetComponentInChildren<SpriteRenderer>();
            if (spriteRenderer != null) {
                // Kills tweens that target the renderer without completing them, so a running fade
                // cannot overwrite the alpha set next.
                DOTween.Kill(spriteRenderer, false);
                Color def = spriteRenderer.color;
                spriteRenderer.color = new Color(def.r, def.g, def.b, 1);
                // Score tokens get the blink material while the player has a score multiplier,
                // matching what ScoreBlinkSystem applies to tokens already shown.
                if (entity.isScoreToken)
                    spriteRenderer.material = gameContext.playerEntity.hasScoreMultiplier ? vf.ScoreBlinkMat : vf.ScoreDefaultMat;
            }
        }
    }
}
