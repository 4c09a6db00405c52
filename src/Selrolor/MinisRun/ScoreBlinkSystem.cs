/*
 * Switches every score token's material between blink and default whenever ScoreMultiplier is
 * added to or removed from the player.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;

namespace Selrolor.MinisRun {

    public class ScoreBlinkSystem : ReactiveSystem<GameEntity> {
        GameContext gameContext;
        IGroup<GameEntity> scoreTokens;

        public ScoreBlinkSystem(Contexts contexts) : base(contexts.game) {
            gameContext = contexts.game;
            scoreTokens = gameContext.GetGroup(GameMatcher.CollectibleScore);
        }

        protected override bool Filter(GameEntity entity) {
            return entity.isPlayer;
        }

        protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context) {
            return context.CreateCollector(GameMatcher.ScoreMultiplier.AddedOrRemoved());
        }

        protected override void Execute(List<GameEntity> entities) {
            SettingsVisualFeedbackSO vf = SettingsService.GetSetting<SettingsVisualFeedbackSO>();
            foreach (var e in entities) {

                // Only grouped entities with a view that are also score tokens are touched, and
                // the renderer is read from the view's root object. Which material they get
                // depends on whether the player has the multiplier at execution time.
                foreach (var st in scoreTokens.GetEntities()) {
                    if(st.hasView && st.isScoreToken) {
                        SpriteRenderer rend = st.view.gameObject.GetComponent<SpriteRenderer>();
                        rend.material = e.hasScoreMultiplier ? vf.ScoreBlinkMat : vf.ScoreDefaultMat;
                    }
                }
            }
        }
    }
}
